/*
 * A two-click line tool. The first left click fixes the begin point and starts a drag. Each mouse
 * move redraws the drag line at the new position. The second left click sets the end point and
 * draws the finished line. A right click abandons the drag. m_Step decides which handlers draw.
 */
using System.Drawing;
using PE.GDI.IU;

namespace PE.GDI.CreateIU
{
    public class cCreateLine : cBaseCreater
    {
        /// <summary>
        /// 0 means idle and 1 means the begin point is set. It returns to 0 after the second left
        /// click or any right click.
        /// </summary>
        private int m_Step;
        cCrossPoint m_Begin;
        cCrossPoint m_End;
        public cCreateLine()
        {
        }

        public override void LButtonDown(Graphics p_g, cCrossPoint p_CrossPoint, Point p_pos, cAxisCarrier p_AxisCarrier)
        {
            m_Step ++;
            switch(m_Step)
            {
                // Begin and end both take the first cross point, so the drag line is built from a
                // single point while MovePos follows the mouse.
                case 1:
                    m_Begin = p_CrossPoint;
                    m_End = p_CrossPoint;
                    MovePos = p_pos;
                    IsCreating = true;
                    break;
                // The drag line is drawn once more at the last MovePos before the normal draw, and
                // the step is reset so the next click starts a new line.
                case 2:
                    m_End = p_CrossPoint;
                    cLine m_Line = new cLine(m_Begin, m_End);
                    m_Line.Draw(p_g, cBaseIU.DrawMode.Drag, p_AxisCarrier, MovePos);
                    m_Line.Draw(p_g, cBaseIU.DrawMode.Normal, p_AxisCarrier);
                    m_Line = null;
                    m_Step = 0;
                    IsCreating = false;
                    break;
            }
        }

        public override void MouseMove(Graphics p_g, Point p_pos, cAxisCarrier p_AxisCarrier)
        {
            // Each move draws the drag line at the old MovePos, then updates it and draws at the
            // new one. Moving the update earlier would pair the two drag draws with different
            // positions.
            if(m_Step == 1)
            {
                cLine m_Line = new cLine(m_Begin, m_End);
                m_Line.Draw(p_g, cBaseIU.DrawMode.Drag, p_AxisCarrier, MovePos);
                MovePos = p_pos;
                m_Line.Draw(p_g, cBaseIU.DrawMode.Drag, p_AxisCarrier, MovePos);
                m_Line = null;
            }
        }

        /// <summary>
        /// Repeats the last drag draw at MovePos before returning to idle. A right click while idle
        /// only resets the state.
        /// </summary>
        public override void RButtonDown(Graphics p_g, Point p_pos, cAxisCarrier p_AxisCarrier)
        {
            if(m_Step == 1)
            {
                cLine m_Line = new cLine(m_Begin, m_End);
                m_Line.Draw(p_g, cBaseIU.DrawMode.Drag, p_AxisCarrier, MovePos);
                m_Line = null;
            }
            m_Step = 0;
            IsCreating = false;
        }

        /// <summary>
        /// Restores the drag line at the current MovePos while a line is being created, so a
        /// repaint does not lose the rubber band.
        /// </summary>
        public override void ReDraw(Graphics p_g, cAxisCarrier p_AxisCarrier)
        {
            if(IsCreating == true)
            {
                cLine m_Line = new cLine(m_Begin, m_End);
                m_Line.Draw(p_g, cBaseIU.DrawMode.Drag, p_AxisCarrier, MovePos);
                m_Line = null;
            }
        }
    }
}
