// Stand-in for the DevExpress RichEdit control: a plain WinForms control over a document of the
// stand-in engine.
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    public class RichEditControl : Control
    {
        private readonly RichEditDocumentServer _server = new RichEditDocumentServer();

        public Document Document => _server.Document;

        public void LoadDocument(string fileName, DocumentFormat format)
        {
            _server.LoadDocument(fileName, format);
        }
    }
}
