/*
 * View contract that receives a laser report as HTML, write-only.
 */
namespace QUAVOVO.RemoteLaserControl.Presentation
{
    public interface IFormLaserReport
    {
        string ReportHtml {set;}
    }
}
