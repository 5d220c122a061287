/*
 * Builds the borderless black player window from its designer-generated layout.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SoldeMex
{
    public partial class PlayerForm : Form
    {
        public PlayerForm()
        {
            InitializeComponent();
        }
    };

}
