/*
 * Builds work-quantity packages for one column-like member, m_Z. The entry method picks a builder
 * by m_Z.Parts.Name. Each builder loads material packages from the member's "WorkNumSetup"
 * parameter, then fills each one with formula strings (clsWffs) according to its Code. Most
 * builders first split the "HNT" package into one copy per distinct ConcreteTab among m_Z.Zs, so
 * each floor entry feeds only the copy named for its tab. Floor loops skip floors rejected by
 * Project.clsCaleWorkNum.GetCaleThisFloor and stop at the entry on Zs.Para_CaleToFloor, and codes
 * not handled here go to CaleOtherWorkNum.
 */
using System.Collections;

namespace FenvoRo.Z
{
 /// <summary>
 /// Holds one clsZ and builds its packages on demand; every builder creates a new collection and
 /// new packages on each call.
 /// </summary>
 public class clsWorkNum
    {
     /// <summary>
     /// The member whose Parts, Name, Num and per-floor entries Zs feed every builder; it is set
     /// once by the constructor and never replaced.
     /// </summary>
     private clsZ m_Z;
     /// <summary>
     /// Stores the reference as given; a null p_Z is not checked here and would throw a
     /// NullReferenceException at the first builder call.
     /// </summary>
     public clsWorkNum(clsZ p_Z) { m_Z = p_Z; }

     /// <summary>
     /// Dispatches on the exact text of m_Z.Parts.Name. C# string == is ordinal and case-sensitive,
     /// so a name with extra spaces or another variant falls through to the empty result at the
     /// end.
     /// </summary>
     public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
     {
         PE.WorkNum.clsWorkNumPackages cols;
            // The three names listed here all go to GetWorkNumPackages_Z.
            bool IsPLast = m_Z.Parts.Name == "框架柱" || m_Z.Parts.Name == "框架柱(非平法)" || m_Z.Parts.Name == "圆形柱";

            if (IsPLast)
            {
                return GetWorkNumPackages_Z();
            }

            if (m_Z.Parts.Name == "构造柱")
                return GetWorkNumPackages_GZ();

            // This variant goes to GetWorkNumPackages_GZ1, which takes its sizes from Parts.Table
            // rows rather than from Zs.
            if (m_Z.Parts.Name == "构造柱(单算量)")
                return GetWorkNumPackages_GZ1();
            


            //增加对异型柱非平法
            if (m_Z.Parts.Name == "异型柱" || m_Z.Parts.Name == "异型柱(非平法)")
                return GetWorkNumPackages_Y();
            // The two 异型柱 names checked just above go to GetWorkNumPackages_Y; 剪力墙墙肢 goes to the
            // section-based GetWorkNumPackages_Cell.
            if (m_Z.Parts.Name == "剪力墙墙肢")
                return GetWorkNumPackages_Cell();

            // Any other part name yields a collection with no packages rather than null, so
            // callers can iterate the result without a null check.
            cols = new PE.WorkNum.clsWorkNumPackages();
            return cols;
        
     }

     // 框架柱
     public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_Z()
     {
      // Builds a single package for the whole member. It splits the first HNT package by concrete
      // tab, then walks the packages in list order. Along the way it keeps a running concrete
      // total that the HNTJB and HNTYS packages later in the list pick up.
      PE.WorkNum.clsWorkNumPackages cols;
      cols = new PE.WorkNum.clsWorkNumPackages();
      // The package carries m_Z.Name and m_Z.Num, not values from any single floor entry.
      PE.WorkNum.clsWorkNumPackage paWN = new PE.WorkNum.clsWorkNumPackage();
      paWN.PartsName = m_Z.Name;
      paWN.PartsNum = m_Z.Num;

      // AddMatePackage fills the package from the setup text. The resulting list order decides
      // what dbConcrete already holds when an HNTJB or HNTYS package is reached.
      string wnsetup = m_Z.Parts.GetParaValue("WorkNumSetup");
      paWN.AddMatePackage(wnsetup);

      // strConcrete keeps the HNT package's name from before the tab prefix is added. The compute
      // loop rebuilds ConcreteTab + strConcrete to match entries to copies, and the value stays
      // empty if there is no HNT package.
      string strConcrete = "";
      // Only the first HNT package is split. The break after the split leaves any later HNT
      // package untouched, and such a package only collects entries whose ConcreteTab +
      // strConcrete equals its own name.
      for (int i = 0; i < paWN.MateCount; i++)
      {
       if (paWN.GetMatePackage(i).Code == "HNT")
       {
        strConcrete = paWN.GetMatePackage(i).Name;

        // Distinct ConcreteTab values in first-seen order, found by a linear scan; entries tabbed
        // C30, C30, C35 give [C30, C35]. With no entries in Zs the list is empty and the package
        // keeps its bare name.
        ArrayList concreteByGJ = new ArrayList();
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         bool blIn = false;
         for (int k = 0; k < concreteByGJ.Count; k++)
         {
          if ((string)concreteByGJ[k] == m_Z.Zs[j].ConcreteTab)
          {
           blIn = true;
           break;
          }
         }
         if (blIn == false)
         {
          concreteByGJ.Add(m_Z.Zs[j].ConcreteTab);
         }
        }

        // nT is the slot just after the original and advances with each insert, so the copies stay
        // in tab order. With base name N and tabs [A, B, C], positions i, i+1 and i+2 become AN,
        // BN and CN, and every later package moves down two places.
        int nT = i + 1;
        for (int k = 0; k < concreteByGJ.Count; k++)
        {
         if (k == 0)
          paWN.GetMatePackage(i).Name = (string)concreteByGJ[k] + strConcrete;
         else
         {
          // Each further tab gets a clone of the package at index i, then its own prefixed name.
          PE.WorkNum.clsMatePackage mt = paWN.GetMatePackage(i).Clone();
          mt.Name = (string)concreteByGJ[k] + strConcrete;
          paWN.InsertMatePackage(nT, mt);
          nT = nT + 1;
         }
        }
        break;
       }
      }

      // 计算
      double dbConcrete = 0;
      // MateCount is read on every pass, so the copies inserted above are visited too.
      for (int nM = 0; nM < paWN.MateCount; nM++)
      {
       // 混凝土清单
       if (paWN.GetMatePackage(nM).Code == "HNT")
       {
        PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         // Entries on floors rejected by GetCaleThisFloor add nothing. Because this continue comes
         // before the Para_CaleToFloor test, a rejected entry never ends the loop.
         if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
         // An entry feeds only the split copy named with its own tab plus the base name. Since the
         // tabs are distinct, each selected entry lands in at most one copy.
         if ((m_Z.Zs[j].ConcreteTab + strConcrete) == mt2.Name)
         {
          string strKind = mt2.CaleKind;
          string strWffs = "";
          strWffs = m_Z.Zs[j].GetWffs_V(strKind);
          string strFloor = m_Z.Zs[j].FloorCode + "层";
          // The floor label is FloorCode followed by "层"; FloorCode 3 gives "3层".
          PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
          mt2.AddWffs(wf);
         }
         // Entries after the first one whose FloorCode equals Para_CaleToFloor are ignored, so
         // only entries up to and including that floor, in Zs order, count. If no entry matches,
         // all entries are visited.
         if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
          break;
        }
        // CaleWorkNum runs on whatever GetMatePackageByGroup returns. Its WorkNum is added to
        // dbConcrete, which is the total the HNTJB and HNTYS branches read.
        mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
        mt2.CaleWorkNum();
        dbConcrete = dbConcrete + mt2.WorkNum;
        continue;
       }
       //模板
       if (paWN.GetMatePackage(nM).Code == "MB")
       {
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
         string strKind = paWN.GetMatePackage(nM).CaleKind;
         string strWffs = "";
         strWffs = m_Z.Zs[j].GetWffs_M(strKind);
         string strFloor = m_Z.Zs[j].FloorCode + "层";
         PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
         paWN.GetMatePackage(nM).AddWffs(wf);
         if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
          break;
        }
        PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
        mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
        continue;
       }
       //模板超高
       if (paWN.GetMatePackage(nM).Code == "MBCG")
       {
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
         string strKind = paWN.GetMatePackage(nM).CaleKind;
         string strWffs = "";
         // The superhigh formula also receives the CaleKind of the MB package. An empty result
         // adds no line for that entry.
         strWffs = m_Z.Zs[j].GetWffs_M_Superhigh(strKind, paWN.GetMateCaleKind("MB"));
         if (strWffs != "")
         {
          string strFloor = m_Z.Zs[j].FloorCode + "层";
          PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
          paWN.GetMatePackage(nM).AddWffs(wf);
         }
         if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
          break;
        }
        PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
        mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
        continue;
       }
       // 脚手架
       if (paWN.GetMatePackage(nM).Code == "JSJ")
       {
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
         string strKind = paWN.GetMatePackage(nM).CaleKind;
         string strWffs = "";
         strWffs = m_Z.Zs[j].GetWffs_Staging(strKind);
         string strFloor = m_Z.Zs[j].FloorCode + "层";
         PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
         paWN.GetMatePackage(nM).AddWffs(wf);
         if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
          break;
        }
        PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
        mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
        continue;
       }
       //混凝土搅拌
       if (paWN.GetMatePackage(nM).Code == "HNTJB")
       {
        // Passes this package's CaleKind, the token "HNT" and the running total to
        // GetStringBySwapString to build the formula. Only HNT packages earlier in the list have
        // been summed by now; two copies giving 1.5 and 2.25 make dbConcrete 3.75, written as
        // "3.75" by the current culture's ToString.
        string strWffs = Project.clsPub.GetStringBySwapString(paWN.GetMatePackage(nM).CaleKind, "HNT", dbConcrete.ToString());
        // Added as one line with an empty floor label, not one line per floor.
        PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, "");
        paWN.GetMatePackage(nM).AddWffs(wf);
        continue;
       }
       //混凝土运输
       if (paWN.GetMatePackage(nM).Code == "HNTYS")
       {
        string strWffs = Project.clsPub.GetStringBySwapString(paWN.GetMatePackage(nM).CaleKind, "HNT", dbConcrete.ToString());
        PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, "");
        paWN.GetMatePackage(nM).AddWffs(wf);
        continue;
       }
       // Codes not matched above, including any setup code other than these six, are handled by
       // CaleOtherWorkNum with the package index.
       Project.clsCaleWorkNum.CaleOtherWorkNum(paWN, nM);
      }
      // The result holds exactly this one package.
      cols.Add(paWN);
      return cols;
     }

     // 异形柱
     public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_Y()
     {
      // Works like GetWorkNumPackages_Z, with two differences. It splits both HNT and HNT_Out by
      // concrete tab. It builds each formula through a clsCakeQZ filled from the entry, instead of
      // calling the entry's own GetWffs methods.
      PE.WorkNum.clsWorkNumPackages cols;
      cols = new PE.WorkNum.clsWorkNumPackages();
      PE.WorkNum.clsWorkNumPackage paWN = new PE.WorkNum.clsWorkNumPackage();
      paWN.PartsName = m_Z.Name;
      paWN.PartsNum = m_Z.Num;

      string wnsetup = m_Z.Parts.GetParaValue("WorkNumSetup");
      paWN.AddMatePackage(wnsetup);

      string strConcrete = "";
      // strConcreteNJ and strConcrete_Out keep the two base names apart, because strConcrete is
      // overwritten by the second split.
      string strConcreteNJ = "";
      string strConcrete_Out = "";
      for (int i = 0; i < paWN.MateCount; i++)
      {
       if (paWN.GetMatePackage(i).Code == "HNT")
       {
        strConcrete = paWN.GetMatePackage(i).Name;
        strConcreteNJ = strConcrete;

        ArrayList concreteByGJ = new ArrayList();
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         bool blIn = false;
         for (int k = 0; k < concreteByGJ.Count; k++)
         {
          if ((string)concreteByGJ[k] == m_Z.Zs[j].ConcreteTab)
          {
           blIn = true;
           break;
          }
         }
         if (blIn == false)
         {
          concreteByGJ.Add(m_Z.Zs[j].ConcreteTab);
         }
        }

        int nT = i + 1;
        for (int k = 0; k < concreteByGJ.Count; k++)
        {
         if (k == 0)
          paWN.GetMatePackage(i).Name = (string)concreteByGJ[k] + strConcrete;
         else
         {
          PE.WorkNum.clsMatePackage mt = paWN.GetMatePackage(i).Clone();
          mt.Name = (string)concreteByGJ[k] + strConcrete;
          paWN.InsertMatePackage(nT, mt);
          nT = nT + 1;
         }
        }
        break;
       }
      }

      // The second split walks the list after the HNT copies have been inserted; only the first
      // HNT_Out package is split, with the same tab order and insertion scheme.
      for (int i = 0; i < paWN.MateCount; i++)
      {
       if (paWN.GetMatePackage(i).Code == "HNT_Out")
       {
        strConcrete = paWN.GetMatePackage(i).Name;
        strConcrete_Out = strConcrete;

        ArrayList concreteByGJ = new ArrayList();
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         bool blIn = false;
         for (int k = 0; k < concreteByGJ.Count; k++)
         {
          if ((string)concreteByGJ[k] == m_Z.Zs[j].ConcreteTab)
          {
           blIn = true;
           break;
          }
         }
         if (blIn == false)
         {
          concreteByGJ.Add(m_Z.Zs[j].ConcreteTab);
         }
        }

        int nT = i + 1;
        for (int k = 0; k < concreteByGJ.Count; k++)
        {
         if (k == 0)
          paWN.GetMatePackage(i).Name = (string)concreteByGJ[k] + strConcrete;
         else
         {
          PE.WorkNum.clsMatePackage mt = paWN.GetMatePackage(i).Clone();
          mt.Name = (string)concreteByGJ[k] + strConcrete;
          paWN.InsertMatePackage(nT, mt);
          nT = nT + 1;
         }
        }
        break;
       }
      }





      // 计算
      double dbConcrete = 0;
      for (int nM = 0; nM < paWN.MateCount; nM++)
      {
       // 混凝土清单
       if (paWN.GetMatePackage(nM).Code == "HNT")
       {
        PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
         // Matching uses strConcreteNJ, the HNT base name, because strConcrete now holds the
         // HNT_Out base name.
         if ((m_Z.Zs[j].ConcreteTab + strConcreteNJ) == mt2.Name)
         {
          string strKind = mt2.CaleKind;
          string strWffs = "";
          PE.CaleWorkNum.QZ.clsCakeQZ cake = new PE.CaleWorkNum.QZ.clsCakeQZ();
          cake.M_Hc = m_Z.Zs[j].Hc;
          cake.M_Hl = m_Z.Zs[j].Hl;
          // A positive BH replaces Hl in M_Hl, while zero or a negative BH keeps Hl; with Hl 500,
          // BH 600 gives 600 and BH 0 gives 500.
          if (m_Z.Zs[j].BH > 0) cake.M_Hl = m_Z.Zs[j].BH;
          cake.M_JM_Area = m_Z.Zs[j].JM_Area;
          cake.M_JM_Len = m_Z.Zs[j].JM_Len;
          cake.M_JM_Len_JSJ = m_Z.Zs[j].JM_Len_JSJ;
          cake.M_T_Concrete = m_Z.Zs[j].T_Concrete;
          cake.M_T_Template = m_Z.Zs[j].T_Template;
          strWffs = cake.GetWffs_V(strKind);
          string strFloor = m_Z.Zs[j].FloorCode + "层";
          PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
          mt2.AddWffs(wf);
         }
         if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
          break;
        }
        mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
        mt2.CaleWorkNum();
        // HNT and HNT_Out totals both go into dbConcrete, so HNTJB and HNTYS see their sum.
        dbConcrete = dbConcrete + mt2.WorkNum;
        continue;
       }

       if (paWN.GetMatePackage(nM).Code == "HNT_Out")
       {
        PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
         if ((m_Z.Zs[j].ConcreteTab + strConcrete_Out) == mt2.Name)
         {
          string strKind = mt2.CaleKind;
          string strWffs = "";
          PE.CaleWorkNum.QZ.clsCakeQZ cake = new PE.CaleWorkNum.QZ.clsCakeQZ();
          cake.M_Hc = m_Z.Zs[j].Hc;
          cake.M_Hl = m_Z.Zs[j].Hl;
          if (m_Z.Zs[j].BH > 0) cake.M_Hl = m_Z.Zs[j].BH;
          // The outer variant takes JM_Area_Out as its area. It sets T_Concrete and T_Template
          // only when the entry's JM_Area is empty; otherwise this branch leaves them unset.
          cake.M_JM_Area = m_Z.Zs[j].JM_Area_Out;
          cake.M_JM_Len = m_Z.Zs[j].JM_Len;
          cake.M_JM_Len_JSJ = m_Z.Zs[j].JM_Len_JSJ;
          if (m_Z.Zs[j].JM_Area == "")
          {
           cake.M_T_Concrete = m_Z.Zs[j].T_Concrete;
           cake.M_T_Template = m_Z.Zs[j].T_Template;
          }
          
          strWffs = cake.GetWffs_V(strKind);
          string strFloor = m_Z.Zs[j].FloorCode + "层";
          PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
          mt2.AddWffs(wf);
         }
         if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
          break;
        }
        mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
        mt2.CaleWorkNum();
        dbConcrete = dbConcrete + mt2.WorkNum;
        continue;
       }

       //模板
       if (paWN.GetMatePackage(nM).Code == "MB")
       {
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
         string strKind = paWN.GetMatePackage(nM).CaleKind;
         string strWffs = "";
         PE.CaleWorkNum.QZ.clsCakeQZ cake = new PE.CaleWorkNum.QZ.clsCakeQZ();
         cake.M_Hc = m_Z.Zs[j].Hc;
         cake.M_Hl = m_Z.Zs[j].Hl;
         if (m_Z.Zs[j].BH > 0) cake.M_Hl = m_Z.Zs[j].BH;
         cake.M_JM_Area = m_Z.Zs[j].JM_Area;
         cake.M_JM_Len = m_Z.Zs[j].JM_Len;
         cake.M_JM_Len_JSJ = m_Z.Zs[j].JM_Len_JSJ;
         cake.M_T_Concrete = m_Z.Zs[j].T_Concrete;
         cake.M_T_Template = m_Z.Zs[j].T_Template;
         strWffs = cake.GetWffs_M(strKind);
         string strFloor = m_Z.Zs[j].FloorCode + "层";
         PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
         paWN.GetMatePackage(nM).AddWffs(wf);
         if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
          break;
        }
        PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
        mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
        continue;
       }
       //模板超高
       if (paWN.GetMatePackage(nM).Code == "MBCG")
       {
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
         string strKind = paWN.GetMatePackage(nM).CaleKind;
         string strWffs = "";
         PE.CaleWorkNum.QZ.clsCakeQZ cake = new PE.CaleWorkNum.QZ.clsCakeQZ();
         cake.M_Hc = m_Z.Zs[j].Hc;
         cake.M_Hl = m_Z.Zs[j].Hl;
         if (m_Z.Zs[j].BH > 0) cake.M_Hl = m_Z.Zs[j].BH;
         cake.M_JM_Area = m_Z.Zs[j].JM_Area;
         cake.M_JM_Len = m_Z.Zs[j].JM_Len;
         cake.M_T_Concrete = m_Z.Zs[j].T_Concrete;
         cake.M_T_Template = m_Z.Zs[j].T_Template;
         // The MB package's CaleKind is passed along, and an empty result adds no line for that
         // entry.
         strWffs = cake.GetWffs_M_Surperhigh(strKind, paWN.GetMateCaleKind("MB"));
         if (strWffs != "")
         {
          string strFloor = m_Z.Zs[j].FloorCode + "层";
          PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
          paWN.GetMatePackage(nM).AddWffs(wf);
         }
         if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
          break;
        }
        PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
        mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
        continue;
       }
       // 脚手架
       if (paWN.GetMatePackage(nM).Code == "JSJ")
       {
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
         string strKind = paWN.GetMatePackage(nM).CaleKind;
         string strWffs = "";
         PE.CaleWorkNum.QZ.clsCakeQZ cake = new PE.CaleWorkNum.QZ.clsCakeQZ();
         cake.M_Hc = m_Z.Zs[j].Hc;
         cake.M_Hl = m_Z.Zs[j].Hl;
         if (m_Z.Zs[j].BH > 0) cake.M_Hl = m_Z.Zs[j].BH;
         cake.M_JM_Area = m_Z.Zs[j].JM_Area;
         cake.M_JM_Len = m_Z.Zs[j].JM_Len;
         cake.M_JM_Len_JSJ = m_Z.Zs[j].JM_Len_JSJ;
         strWffs = cake.GetWffs_Staging(strKind);
         string strFloor = m_Z.Zs[j].FloorCode + "层";
         PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
         paWN.GetMatePackage(nM).AddWffs(wf);
         if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
          break;
        }
        PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
        mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
        continue;
       }
       if (paWN.GetMatePackage(nM).Code == "JSJ_Out")
       {
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
         string strKind = paWN.GetMatePackage(nM).CaleKind;
         string strWffs = "";
         PE.CaleWorkNum.QZ.clsCakeQZ cake = new PE.CaleWorkNum.QZ.clsCakeQZ();
         cake.M_Hc = m_Z.Zs[j].Hc;
         cake.M_Hl = m_Z.Zs[j].Hl;
         if (m_Z.Zs[j].BH > 0) cake.M_Hl = m_Z.Zs[j].BH;
         cake.M_JM_Area = m_Z.Zs[j].JM_Area;
         cake.M_JM_Len = m_Z.Zs[j].JM_Len;
         // JSJ_Out differs from JSJ only in taking JM_Len_JSJ_Out as the scaffold length.
         cake.M_JM_Len_JSJ = m_Z.Zs[j].JM_Len_JSJ_Out;//外圈脚手架长
         strWffs = cake.GetWffs_Staging(strKind);
         string strFloor = m_Z.Zs[j].FloorCode + "层";
         PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
         paWN.GetMatePackage(nM).AddWffs(wf);
         if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
          break;
        }
        PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
        mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
        continue;
       }
       //混凝土搅拌
       if (paWN.GetMatePackage(nM).Code == "HNTJB")
       {
        // Here the formula is the bare running total, such as "3.75", rather than a CaleKind with
        // HNT swapped as in GetWorkNumPackages_Z.
        PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(dbConcrete.ToString(), "");
        paWN.GetMatePackage(nM).AddWffs(wf);
        continue;
       }
       //混凝土运输
       if (paWN.GetMatePackage(nM).Code == "HNTYS")
       {
        PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(dbConcrete.ToString(), "");
        paWN.GetMatePackage(nM).AddWffs(wf);
        continue;
       }
       // Every code not matched above is handled by CaleOtherWorkNum.
       Project.clsCaleWorkNum.CaleOtherWorkNum(paWN, nM);
      }
      cols.Add(paWN);
      return cols;
     }




     // 剪力墙墙肢
     public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_Cell()
     {
      // Uses the same two-pass tab split as GetWorkNumPackages_Y. Here formulas come from a
      // PE.ViewCell.clsSection built from each entry's JM. The section's BH is the entry's BH when
      // positive, otherwise Hl.
      PE.WorkNum.clsWorkNumPackages cols;
      cols = new PE.WorkNum.clsWorkNumPackages();
      PE.WorkNum.clsWorkNumPackage paWN = new PE.WorkNum.clsWorkNumPackage();
      paWN.PartsName = m_Z.Name;
      paWN.PartsNum = m_Z.Num;

      string wnsetup = m_Z.Parts.GetParaValue("WorkNumSetup");
      paWN.AddMatePackage(wnsetup);

      string strConcrete = "";
      string strConcreteNJ = "";
      string strConcrete_Out = "";
      for (int i = 0; i < paWN.MateCount; i++)
      {
       if (paWN.GetMatePackage(i).Code == "HNT")
       {
        strConcrete = paWN.GetMatePackage(i).Name;
        strConcreteNJ = strConcrete;

        ArrayList concreteByGJ = new ArrayList();
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         bool blIn = false;
         for (int k = 0; k < concreteByGJ.Count; k++)
         {
          if ((string)concreteByGJ[k] == m_Z.Zs[j].ConcreteTab)
          {
           blIn = true;
           break;
          }
         }
         if (blIn == false)
         {
          concreteByGJ.Add(m_Z.Zs[j].ConcreteTab);
         }
        }

        int nT = i + 1;
        for (int k = 0; k < concreteByGJ.Count; k++)
        {
         if (k == 0)
          paWN.GetMatePackage(i).Name = (string)concreteByGJ[k] + strConcrete;
         else
         {
          PE.WorkNum.clsMatePackage mt = paWN.GetMatePackage(i).Clone();
          mt.Name = (string)concreteByGJ[k] + strConcrete;
          paWN.InsertMatePackage(nT, mt);
          nT = nT + 1;
         }
        }
        break;
       }
      }

      for (int i = 0; i < paWN.MateCount; i++)
      {
       if (paWN.GetMatePackage(i).Code == "HNT_Out")
       {
        strConcrete = paWN.GetMatePackage(i).Name;
        strConcrete_Out = strConcrete;

        ArrayList concreteByGJ = new ArrayList();
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         bool blIn = false;
         for (int k = 0; k < concreteByGJ.Count; k++)
         {
          if ((string)concreteByGJ[k] == m_Z.Zs[j].ConcreteTab)
          {
           blIn = true;
           break;
          }
         }
         if (blIn == false)
         {
          concreteByGJ.Add(m_Z.Zs[j].ConcreteTab);
         }
        }

        int nT = i + 1;
        for (int k = 0; k < concreteByGJ.Count; k++)
        {
         if (k == 0)
          paWN.GetMatePackage(i).Name = (string)concreteByGJ[k] + strConcrete;
         else
         {
          PE.WorkNum.clsMatePackage mt = paWN.GetMatePackage(i).Clone();
          mt.Name = (string)concreteByGJ[k] + strConcrete;
          paWN.InsertMatePackage(nT, mt);
          nT = nT + 1;
         }
        }
        break;
       }
      }





      // 计算
      double dbConcrete = 0;
      for (int nM = 0; nM < paWN.MateCount; nM++)
      {
       // 混凝土清单
       if (paWN.GetMatePackage(nM).Code == "HNT")
       {
        PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
         if ((m_Z.Zs[j].ConcreteTab + strConcreteNJ) == mt2.Name)
         {
          string strKind = mt2.CaleKind;
          string strWffs = "";
          PE.ViewCell.clsSection cell = new PE.ViewCell.clsSection(m_Z.Zs[j].JM);
          cell.Hc = m_Z.Zs[j].Hc;
          cell.BH = m_Z.Zs[j].Hl;
          if (m_Z.Zs[j].BH > 0) cell.BH = m_Z.Zs[j].BH;
          // Section index 0 gives the HNT formula. T_Concrete wraps it through GetWffs_WithT only
          // when both the formula and T_Concrete are non-empty.
          strWffs = cell.GetWffs_V(0, strKind);
          if (m_Z.Zs[j].T_Concrete != "" && strWffs != "") strWffs = Project.clsCaleWorkNum.GetWffs_WithT(strWffs, m_Z.Zs[j].T_Concrete);
          string strFloor = m_Z.Zs[j].FloorCode + "层";
          PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
          mt2.AddWffs(wf);
         }
         if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
          break;
        }
        mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
        mt2.CaleWorkNum();
        dbConcrete = dbConcrete + mt2.WorkNum;
        continue;
       }

       if (paWN.GetMatePackage(nM).Code == "HNT_Out")
       {
        PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
         if ((m_Z.Zs[j].ConcreteTab + strConcrete_Out) == mt2.Name)
         {
          string strKind = mt2.CaleKind;
          string strWffs = "";
          PE.ViewCell.clsSection cell = new PE.ViewCell.clsSection(m_Z.Zs[j].JM);
          cell.Hc = m_Z.Zs[j].Hc;
          cell.BH = m_Z.Zs[j].Hl;
          if (m_Z.Zs[j].BH > 0) cell.BH = m_Z.Zs[j].BH;
          // Index 1 gives the HNT_Out formula. T_Concrete is applied here only when the index-0
          // formula is empty, so a non-empty T_Concrete ends up on exactly one of an entry's HNT
          // and HNT_Out lines.
          strWffs = cell.GetWffs_V(1, strKind);
          if (m_Z.Zs[j].T_Concrete != "" && cell.GetWffs_V(0,strKind)=="") strWffs = Project.clsCaleWorkNum.GetWffs_WithT(strWffs, m_Z.Zs[j].T_Concrete);
          string strFloor = m_Z.Zs[j].FloorCode + "层";
          PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
          mt2.AddWffs(wf);
         }
         if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
          break;
        }
        mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
        mt2.CaleWorkNum();
        dbConcrete = dbConcrete + mt2.WorkNum;
        continue;
       }

       //模板
       if (paWN.GetMatePackage(nM).Code == "MB")
       {
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
         string strKind = paWN.GetMatePackage(nM).CaleKind;
         string strWffs = "";
         PE.ViewCell.clsSection cell = new PE.ViewCell.clsSection(m_Z.Zs[j].JM);
         cell.Hc = m_Z.Zs[j].Hc;
         cell.BH = m_Z.Zs[j].Hl;
         if (m_Z.Zs[j].BH > 0) cell.BH = m_Z.Zs[j].BH;
         // The formwork formula takes no CaleKind; a non-empty T_Template wraps it through
         // GetWffs_WithT.
         strWffs = cell.GetWffs_M();
         if (m_Z.Zs[j].T_Template != "") strWffs = Project.clsCaleWorkNum.GetWffs_WithT(strWffs,m_Z.Zs[j].T_Template);
         string strFloor = m_Z.Zs[j].FloorCode + "层";
         PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
         paWN.GetMatePackage(nM).AddWffs(wf);
         if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
          break;
        }
        PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
        mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
        continue;
       }
       //模板超高
       if (paWN.GetMatePackage(nM).Code == "MBCG")
       {
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
         string strKind = paWN.GetMatePackage(nM).CaleKind;
         string strWffs = "";
         PE.ViewCell.clsSection cell = new PE.ViewCell.clsSection(m_Z.Zs[j].JM);
         cell.Hc = m_Z.Zs[j].Hc;
         cell.BH = m_Z.Zs[j].Hl;
         if (m_Z.Zs[j].BH > 0) cell.BH = m_Z.Zs[j].BH;
         // In this builder the superhigh result is added even when it is empty.
         strWffs = cell.GetWffs_M_Surperhigh(strKind);
         string strFloor = m_Z.Zs[j].FloorCode + "层";
         PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
         paWN.GetMatePackage(nM).AddWffs(wf);
         if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
          break;
        }
        PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
        mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
        continue;
       }
       // 脚手架
       if (paWN.GetMatePackage(nM).Code == "JSJ")
       {
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
         string strKind = paWN.GetMatePackage(nM).CaleKind;
         string strWffs = "";
         PE.ViewCell.clsSection cell = new PE.ViewCell.clsSection(m_Z.Zs[j].JM);
         cell.Hc = m_Z.Zs[j].Hc;
         cell.BH = m_Z.Zs[j].Hl;
         if (m_Z.Zs[j].BH > 0) cell.BH= m_Z.Zs[j].BH;
         // A non-empty T_JSJLen_In replaces the section's own scaffold formula with that length
         // times a height factor m1.
         if (m_Z.Zs[j].T_JSJLen_In != "")
         {
          double m1;
          
          // m1 is Hc / 1000, or (Hc - BH) / 1000 when CaleKind is "净高", using the section BH set
          // above. With Hc 3000 and BH 600, "净高" gives 2.4 and any other kind gives 3.
          m1 = cell.Hc / 1000.0;
          if (strKind == "净高")
          {
          m1 = (cell.Hc - cell.BH) / 1000.0;            
          }
          // The formula reads like "(T_JSJLen_In)*2.4"; m1.ToString() follows the current culture,
          // so the decimal separator does too.
          strWffs = "(" + m_Z.Zs[j].T_JSJLen_In + ")*" + m1.ToString();
          
          
         }
         else
             strWffs = cell.GetWffs_JSJ(strKind);
         string strFloor = m_Z.Zs[j].FloorCode + "层";
         PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
         paWN.GetMatePackage(nM).AddWffs(wf);
         if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
          break;
        }
        PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
        mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
        continue;
       }
       if (paWN.GetMatePackage(nM).Code == "JSJ_Out")
       {
        for (int j = 0; j < m_Z.Zs.Count; j++)
        {
         if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
         string strKind = paWN.GetMatePackage(nM).CaleKind;
         string strWffs = "";
         PE.ViewCell.clsSection cell = new PE.ViewCell.clsSection(m_Z.Zs[j].JM);
         cell.Hc = m_Z.Zs[j].Hc;
         cell.BH = m_Z.Zs[j].Hl;
         if (m_Z.Zs[j].BH > 0) cell.BH = m_Z.Zs[j].BH;
         // Same override as the inner case, using T_JSJLen_Out and falling back to
         // GetWffs_JSJ_Out.
         if (m_Z.Zs[j].T_JSJLen_Out != "")
         {
          double m1;
          
          m1 = cell.Hc / 1000.0;
          if (strKind == "净高")
          {
           m1 = (cell.Hc - cell.BH) / 1000.0;
          }
          strWffs = "(" + m_Z.Zs[j].T_JSJLen_Out + ")*" + m1.ToString();


         }
         else
             strWffs = cell.GetWffs_JSJ_Out(strKind);

         string strFloor = m_Z.Zs[j].FloorCode + "层";
         PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
         paWN.GetMatePackage(nM).AddWffs(wf);
         if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
          break;
        }
        PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
        mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
        continue;
       }

       // MH_Out and MH_In take their formulas directly from the section, with no CaleKind and no
       // T_ text applied.
       if (paWN.GetMatePackage(nM).Code == "MH_Out")
       {
           for (int j = 0; j < m_Z.Zs.Count; j++)
           {
               if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
               string strKind = paWN.GetMatePackage(nM).CaleKind;
               string strWffs = "";
               PE.ViewCell.clsSection cell = new PE.ViewCell.clsSection(m_Z.Zs[j].JM);
               cell.Hc = m_Z.Zs[j].Hc;
               cell.BH = m_Z.Zs[j].Hl;
               if (m_Z.Zs[j].BH > 0) cell.BH = m_Z.Zs[j].BH;
               strWffs = cell.GetWffs_MH_Out();
               string strFloor = m_Z.Zs[j].FloorCode + "层";
               PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
               paWN.GetMatePackage(nM).AddWffs(wf);
               if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
                   break;
           }
           PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
           mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
           continue;
       }

       if (paWN.GetMatePackage(nM).Code == "MH_In")
       {
           for (int j = 0; j < m_Z.Zs.Count; j++)
           {
               if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;
               string strKind = paWN.GetMatePackage(nM).CaleKind;
               string strWffs = "";
               PE.ViewCell.clsSection cell = new PE.ViewCell.clsSection(m_Z.Zs[j].JM);
               cell.Hc = m_Z.Zs[j].Hc;
               cell.BH = m_Z.Zs[j].Hl;
               if (m_Z.Zs[j].BH > 0) cell.BH = m_Z.Zs[j].BH;
               //所有内侧模板面积
               strWffs = cell.GetWffs_MH_In();
               string strFloor = m_Z.Zs[j].FloorCode + "层";
               PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
               paWN.GetMatePackage(nM).AddWffs(wf);
               if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
                   break;
           }
           PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
           mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
           continue;
       }

       
       //混凝土搅拌
       if (paWN.GetMatePackage(nM).Code == "HNTJB")
       {
        // As in GetWorkNumPackages_Y, the bare concrete total is the whole formula.
        PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(dbConcrete.ToString(), "");
        paWN.GetMatePackage(nM).AddWffs(wf);
        continue;
       }
       //混凝土运输
       if (paWN.GetMatePackage(nM).Code == "HNTYS")
       {
        PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(dbConcrete.ToString(), "");
        paWN.GetMatePackage(nM).AddWffs(wf);
        continue;
       }
       Project.clsCaleWorkNum.CaleOtherWorkNum(paWN, nM);
      }
      // The result holds exactly this one package.
      cols.Add(paWN);
      return cols;
     }

    // 构造柱
     public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_GZ()
     {
      // Builds one package with no concrete-tab split. Only HNT and MB are computed here, each
      // entry through a clsCakeGZ_WN. No concrete total is kept.
      PE.WorkNum.clsWorkNumPackages cols;
      cols = new PE.WorkNum.clsWorkNumPackages();
      PE.WorkNum.clsWorkNumPackage paWN = new PE.WorkNum.clsWorkNumPackage();
      paWN.PartsName = m_Z.Name;
      paWN.PartsNum = m_Z.Num;

      string wnsetup = m_Z.Parts.GetParaValue("WorkNumSetup");
      paWN.AddMatePackage(wnsetup);
      
      // 计算
      for (int nM = 0; nM < paWN.MateCount; nM++)
      {
          // 混凝土清单
          if (paWN.GetMatePackage(nM).Code == "HNT")
          {
              //用名称拼接
              paWN.GetMatePackage(nM).Name = m_Z.Parts.GetParaValue("BH_Z") + paWN.GetMatePackage(nM).Name;

              // Each HNT package has just been renamed to the BH_Z parameter plus its own name.
              // Entries are not matched by tab here, so every selected floor feeds every HNT
              // package.
              for (int j = 0; j < m_Z.Zs.Count; j++)
              {
                  if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;

                  // 构造柱工程量
                  clsCakeGZ_WN cake = new clsCakeGZ_WN();
                  cake.SetB(m_Z.Zs[j].BStr);
                  cake.SetH(m_Z.Zs[j].HStr);
                  cake.Hc = m_Z.Zs[j].Hc;
                  cake.Hl = m_Z.Zs[j].Hl;
                  cake.BH = m_Z.Zs[j].BH;
                  cake.StyleCode = m_Z.Zs[j].Style_Code;

                  // A per-entry Style_Str wins over the part-wide WorkNum_Style parameter, which
                  // is used only when Style_Str is empty.
                  if (m_Z.Zs[j].Style_Str != "")
                      cake.Style = m_Z.Zs[j].Style_Str;
                  else
                      cake.Style = m_Z.Parts.GetParaValue("WorkNum_Style");
                  cake.T_Concrete = m_Z.Zs[j].T_Concrete;
                  cake.T_Template = m_Z.Zs[j].T_Template;

                  // Kind is parsed for every entry, but only the first Zs entry (j == 0) has its
                  // Hc changed. Type 1 adds H1, and types 2 and 3 add H1 - LG; Hc 3000, H1 500, LG
                  // 200 gives 3500 and 3300. If that first floor is rejected, the continue above
                  // skips it and no entry is adjusted.
                  PE.Ico.clsIco iKind = new PE.Ico.clsIco(m_Z.Parts.GetParaValue("Kind"));
                  if (j == 0 && iKind.Name == "基础插筋类型1")
                  {
                      int H1 = Project.clsPub.ToInt(iKind.GetParaValue("H1"));
                      cake.Hc = cake.Hc + H1;
                  }
                  else if (j == 0 && (iKind.Name == "基础插筋类型2" || iKind.Name == "基础插筋类型3"))
                  {
                      int H1 = Project.clsPub.ToInt(iKind.GetParaValue("H1"));
                      int lg = Project.clsPub.ToInt(iKind.GetParaValue("LG"));
                      cake.Hc = cake.Hc + H1 - lg;
                  }
                  

                  string strKind = paWN.GetMatePackage(nM).CaleKind;
                  string strWffs = "";
                  strWffs = cake.GetWffs_V(strKind);
                  string strFloor = m_Z.Zs[j].FloorCode + "层";
                  PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
                  paWN.GetMatePackage(nM).AddWffs(wf);
                  if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
                      break;
              }
              // No CaleWorkNum call or running total here, unlike GetWorkNumPackages_Z.
              PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
              mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
              continue;
          }
          //模板
          if (paWN.GetMatePackage(nM).Code == "MB")
          {
              for (int j = 0; j < m_Z.Zs.Count; j++)
              {
                  if (Project.clsCaleWorkNum.GetCaleThisFloor(m_Z.Zs[j].FloorCode) == false) continue;

                  // 构造柱工程量
                  clsCakeGZ_WN cake = new clsCakeGZ_WN();
                  cake.SetB(m_Z.Zs[j].BStr);
                  cake.SetH(m_Z.Zs[j].HStr);
                  cake.Hc = m_Z.Zs[j].Hc;
                  cake.Hl = m_Z.Zs[j].Hl;
                  cake.BH = m_Z.Zs[j].BH;
                  cake.StyleCode = m_Z.Zs[j].Style_Code;

                  if (m_Z.Zs[j].Style_Str != "")
                      cake.Style = m_Z.Zs[j].Style_Str;
                  else
                      cake.Style = m_Z.Parts.GetParaValue("WorkNum_Style");
                  cake.T_Concrete = m_Z.Zs[j].T_Concrete;
                  cake.T_Template = m_Z.Zs[j].T_Template;

                  // Same first-entry height change as in the HNT branch, so volume and formwork
                  // are worked out from the same Hc.
                  PE.Ico.clsIco iKind = new PE.Ico.clsIco(m_Z.Parts.GetParaValue("Kind"));
                  if (j == 0 && iKind.Name == "基础插筋类型1")
                  {
                      int H1 = Project.clsPub.ToInt(iKind.GetParaValue("H1"));
                      cake.Hc = cake.Hc + H1;
                  }
                  else if (j == 0 && (iKind.Name == "基础插筋类型2" || iKind.Name == "基础插筋类型3"))
                  {
                      int H1 = Project.clsPub.ToInt(iKind.GetParaValue("H1"));
                      int lg = Project.clsPub.ToInt(iKind.GetParaValue("LG"));
                      cake.Hc = cake.Hc + H1 - lg;
                  }

                  string strKind = paWN.GetMatePackage(nM).CaleKind;
                  string strWffs = "";
                  strWffs = cake.GetWffs_M(strKind);
                  string strFloor = m_Z.Zs[j].FloorCode + "层";
                  PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
                  paWN.GetMatePackage(nM).AddWffs(wf);
                  if (m_Z.Zs.Para_CaleToFloor == m_Z.Zs[j].FloorCode)
                      break;
              }
              PE.WorkNum.clsMatePackage mt2 = paWN.GetMatePackage(nM);
              mt2 = Project.clsCaleWorkNum.GetMatePackageByGroup(mt2);
              continue;
          }
          
          // Codes other than HNT and MB, HNTJB and HNTYS included, are handled by
          // CaleOtherWorkNum.
          Project.clsCaleWorkNum.CaleOtherWorkNum(paWN, nM);
      }
      cols.Add(paWN);
      return cols;
     }
    // 构造柱
     public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_GZ1()
     {
         // Builds one package per row of m_Z.Parts.Table, not per floor. Each row supplies its own
         // name, count and sizes, while all rows share the same WorkNumSetup text. With zero rows
         // the result is an empty collection.
         PE.WorkNum.clsWorkNumPackages cols;
         cols = new PE.WorkNum.clsWorkNumPackages();

         for (int i = 0; i < m_Z.Parts.Table.Rows.Count; i++)
         {
             PE.WorkNum.clsWorkNumPackage paWN = new PE.WorkNum.clsWorkNumPackage();
             paWN.PartsName = m_Z.Parts.GetOtherParaValue(i, "Name");
             paWN.PartsNum = Project.clsPub.ToInt(m_Z.Parts.GetOtherParaValue(i, "Num"));

             // Each row's new package is filled from the same setup text, so all packages have the
             // same material list.
             string wnsetup = m_Z.Parts.GetParaValue("WorkNumSetup");
             paWN.AddMatePackage(wnsetup);

             // 构造柱工程量
             clsCakeGZ_WN cake = new clsCakeGZ_WN();
             cake.SetB(m_Z.Parts.GetOtherParaValue(i, "B"));
             cake.SetH(m_Z.Parts.GetOtherParaValue(i, "H"));
             // The Hc cell may hold an expression; CalExpression evaluates it before ToInt turns
             // it into the height.
             cake.Hc = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_Z.Parts.GetOtherParaValue(i, "Hc")));
             // Only B, H, Hc, the style pair and the T_ texts are set from the row, and Style_Str
             // has no fallback to WorkNum_Style here.
             cake.Style = m_Z.Parts.GetOtherParaValue(i, "Style_Str");
             cake.StyleCode = m_Z.Parts.GetOtherParaValue(i, "Style");
             cake.T_Concrete = m_Z.Parts.GetOtherParaValue(i, "T_Concrete");
             cake.T_Template = m_Z.Parts.GetOtherParaValue(i, "T_Template");

             // 计算
             for (int nM = 0; nM < paWN.MateCount; nM++)
             {
                 // 混凝土清单
                 if (paWN.GetMatePackage(nM).Code == "HNT")
                 {
                     //用名称拼接
                     paWN.GetMatePackage(nM).Name = m_Z.Parts.GetParaValue("BH_Z") + paWN.GetMatePackage(nM).Name;

                     string strKind = paWN.GetMatePackage(nM).CaleKind;
                     string strWffs = "";
                     strWffs = cake.GetWffs_V(strKind);
                     // Lines get an empty floor label. GetCaleThisFloor and Para_CaleToFloor play
                     // no part, since rows are not tied to floors.
                     string strFloor = "";
                     PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
                     paWN.GetMatePackage(nM).AddWffs(wf);
                     continue;
                 }
                 //模板
                 if (paWN.GetMatePackage(nM).Code == "MB")
                 {
                     string strKind = paWN.GetMatePackage(nM).CaleKind;
                     string strWffs = "";
                     strWffs = cake.GetWffs_M(strKind);
                     string strFloor = "";
                     PE.WorkNum.clsWffs wf = new PE.WorkNum.clsWffs(strWffs, strFloor);
                     paWN.GetMatePackage(nM).AddWffs(wf);
                     continue;
                 }
                 Project.clsCaleWorkNum.CaleOtherWorkNum(paWN, nM);
             }
             // Packages are added in table-row order, one per row.
             cols.Add(paWN);
         }
         
         return cols;
     }

    }
}
