/*
 * Form whose behaviour is entirely the layout built by InitializeComponent.
 */
namespace Editor.UserControl
{
    public partial class frmDefineAidedAxis_AgnleLie
    {
        public frmDefineAidedAxis_AgnleLie()
        {
            InitializeComponent();
        }
    }
}
