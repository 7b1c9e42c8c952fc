/*
 * Abstract base for mouse-driven shape tools. Subclasses handle left click, right click, mouse
 * move and redraw, and they keep the last mouse position and an in-progress flag here. A finished
 * shape is passed to EndDraw, which raises CreateIU.
 */
using System.Drawing;
using PE.GDI.IU;

namespace PE.GDI.CreateIU
{
    public abstract class cBaseCreater
    {
        public event EventHandlerCreateIU CreateIU;

        private Point m_MovePos = new Point();
        private bool m_IsCreating = false;

        public Point MovePos
        {
            get{ return m_MovePos; }
            set{ m_MovePos = value; }
        }
        public bool IsCreating
        {
            get{ return m_IsCreating; }
            set{ m_IsCreating = value; }
        }

        public cBaseCreater()
        {
        }

        public abstract void LButtonDown(Graphics p_g, cCrossPoint p_CrossPoint, Point p_pos, cAxisCarrier p_AxisCarrier);

        public abstract void RButtonDown(Graphics p_g, Point p_pos, cAxisCarrier p_AxisCarrier);

        public abstract void MouseMove(Graphics p_g, Point p_pos, cAxisCarrier p_AxisCarrier);

        public abstract void ReDraw(Graphics p_g, cAxisCarrier p_AxisCarrier);

        /// <summary>
        /// Resets the tracked position to the origin; it does not touch IsCreating.
        /// </summary>
        public void ClearMovePos()
        {
            MovePos = new Point(0, 0);
        }

        /// <summary>
        /// The event is raised only when a handler is attached; with no subscribers, the finished
        /// item goes nowhere.
        /// </summary>
        protected void EndDraw(cBaseIU p_IU)
        {
            if (CreateIU != null)
            {
                CreateIU(p_IU);
            }
        }
    }
}
