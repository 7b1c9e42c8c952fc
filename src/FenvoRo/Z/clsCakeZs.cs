using System;
using System.Collections;

namespace FenvoRo.Z
{
    /// <summary>
    /// 柱的逐层对象集合：每层一个 clsCakeZ_Rectangle，按楼层自下而上排列
    /// </summary>
    public class clsCakeZs
    {
        /// <summary>
        /// 计算到的楼层（构件主参数 CaleToFloor），空为计算全部楼层
        /// </summary>
        public string Para_CaleToFloor = "";

        private ArrayList lst = new ArrayList();

        /// <summary>
        /// 第 p_index 层的柱
        /// </summary>
        public clsCakeZ_Rectangle this[int p_index]
        {
            get { return (clsCakeZ_Rectangle)lst[p_index]; }
        }

        /// <summary>
        /// 层数
        /// </summary>
        public int Count
        {
            get { return lst.Count; }
        }

        public void Add(clsCakeZ_Rectangle p_Z)
        {
            lst.Add(p_Z);
        }
    }
}
