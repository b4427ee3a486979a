// Stand-in for DevExpress: the form's default tool-tip controller (DevExpress.Utils), kept as a component of the form.
using System.ComponentModel;

namespace DevExpress.Utils
{
    public partial class DefaultToolTipController : Component
    {
        public DefaultToolTipController(IContainer container)
        {
            container.Add(this);
        }
    }
}
