/*
 * Exposes a UI control slot and a bindable list of trace messages.
 */
using System.ComponentModel;

namespace TraceWindow.Model
{
    using System.Windows.Forms;
    public interface ITraceModel
    {
         Control Control { get; set; }

         BindingList<string> Messages { get; }
    }
}
