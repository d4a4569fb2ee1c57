// Stand-in for DevExpress' DXErrorProvider, which NuGet does not serve: WinForms' ErrorProvider under its name.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : ErrorProvider
    {
        public DXErrorProvider(IContainer container) : base(container)
        {
        }
    }
}
