/*
 * Starts a background search with the text and settings packed into an object array; a call made
 * while the worker is busy is ignored rather than queued.
 */
namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicSearchProvider : uicAsyncProviderBase
    {
        public uicSearchProvider()
        { }

        public void FindText(string a_searchString, uicSearchSettings a_options)
        {
            if (m_backgroundWorker.IsBusy)
            {
                return;
            }

            m_backgroundWorker.RunWorkerAsync(new object[] { a_searchString, a_options });
        }
    }
}
