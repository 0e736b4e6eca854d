/*
 * TextBox subclass that adds no behaviour beyond an empty designer component container.
 */
using System.Windows.Forms;

namespace GARSAVO.LM.ServiceAuxiliaryModules.Search
{
    /// <summary>
    /// 系统左下角的图书检索栏
    /// </summary>
    public partial class Searchbox : TextBox
    {
        public Searchbox()
        {
            InitializeComponent();
        }

    
    }
}
