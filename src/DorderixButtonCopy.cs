using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// A DorderixButton that also draws a tip line (ForTexttips) in TipsFont under its text.
    /// </summary>
    public class DorderixButtonCopy : DorderixButton
    {
        public string ForTexttips { get; set; }
        public Point ForTexttipsPosition { get; set; }
        public Font TipsFont { get; set; }

        protected override void DrawExtra(Graphics g, Color forColor)
        {
            if (!string.IsNullOrEmpty(ForTexttips))
                TextRenderer.DrawText(g, ForTexttips, TipsFont ?? this.Font, ForTexttipsPosition, forColor);
        }
    }
}
