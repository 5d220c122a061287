/*
 * Button subclass that keeps its own hit rectangle, state and name, and takes a new state only
 * when a tested point falls inside that rectangle.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    public class CellBtn : Button
    {
        public Rectangle m_rect;
        public BtnState m_state;
        public string m_btnName;
        public bool CheckBtnState(Point p, BtnState state)
        {
            // On a hit, m_state changes and true is returned.
            bool breturn = false;
            if (true == m_rect.Contains(p))
            {
                m_state = state;
                breturn = true;
            }
            return breturn;
        }
    }
}
