using System.Windows.Forms;

namespace SoldeMex
{
    class mypanel : Panel
    {
        public mypanel()
        {
            this.DoubleBuffered = true; //设置是否使用双缓冲
            // Together with DoubleBuffered, these styles paint everything off-screen within
            // WM_PAINT, preventing flicker on redraw.
            this.SetStyle(ControlStyles.UserPaint |    //控件将自行绘制而不是通过操作系统来绘制
                        ControlStyles.ResizeRedraw |    //在调整控件大小时重绘控件  
                        ControlStyles.SupportsTransparentBackColor | //控件接受 alpha 组件小于 255 的 BackColor 以模拟透明  
                        ControlStyles.AllPaintingInWmPaint | //忽略 System.Windows.Forms.Control.WmPaint 消息，具体看 MSDN  
                        ControlStyles.OptimizedDoubleBuffer, //绘制双缓冲 
                        true);
        }

    }
}
