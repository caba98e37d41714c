// Stand-in for the VB6 compatibility ButtonArray (Microsoft.VisualBasic.Compatibility), which is not available here.
using System.ComponentModel;

namespace Microsoft.VisualBasic.Compatibility.VB6
{
    /// <summary>
    /// A plain component: the wizard pages only create it and call BeginInit/EndInit, which do nothing.
    /// </summary>
    public class ButtonArray : Component, ISupportInitialize
    {
        public ButtonArray()
        {
        }

        public ButtonArray(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
