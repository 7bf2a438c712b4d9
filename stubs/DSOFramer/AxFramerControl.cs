// Stand-in for the DSOFramer ActiveX control (dsoframer.ocx) and its AxImp wrapper, which host Office
// documents in place on Windows: it keeps and shows the path of the document it is asked to open.
using System.Windows.Forms;

namespace DSOFramer
{
    public enum dsoActivationPolicy
    {
        dsoDefaultBehavior = 0,
        dsoKeepUIActiveOnAppDeactive = 1
    }
}

namespace AxDSOFramer
{
    public class AxFramerControl : UserControl
    {
        private readonly Label m_label = new Label { Dock = DockStyle.Fill };

        public AxFramerControl()
        {
            Controls.Add(m_label);
        }

        public bool Menubar { get; set; }
        public bool MenuAccelerators { get; set; }
        public bool Toolbars { get; set; }
        public bool Titlebar { get; set; }
        public DSOFramer.dsoActivationPolicy ActivationPolicy { get; set; }

        /// <summary>The document last opened.</summary>
        public string DocumentPath { get; private set; }

        public void Open(object p_document)
        {
            DocumentPath = System.Convert.ToString(p_document);
            m_label.Text = DocumentPath;
        }
    }
}
