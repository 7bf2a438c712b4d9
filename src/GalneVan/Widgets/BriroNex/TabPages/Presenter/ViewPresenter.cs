/*
 * Base for presenters that build view content on a background thread. GetViewDetails starts a
 * BackgroundWorker whose DoWork calls the subclass's InitViewDetails and whose completion hands
 * the result to the OnLoadViewDetails subscriber. While a load is running, only the newest request
 * is kept, and it starts when the running one finishes. The protected m_ helpers raise the other
 * events for subclasses, log any handler exception and return a default when nobody is subscribed.
 */
using CDT.MessagingHelper;
using CoreDataTree.UI.MailPreview;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal abstract class ViewPresenter
    {
        string CLASS_NAME;
        /// <summary>
        /// Created and wired once in the constructor and reused for every load, so at most one
        /// InitViewDetails runs at a time per presenter.
        /// </summary>
        protected BackgroundWorker m_bgworkerLoadView;
        /// <summary>
        /// Holds only the latest request that arrived while the worker was busy; each new one
        /// overwrites the previous one.
        /// </summary>
        private object m_objPendingView = null;
        private bool m_blnIsViewPending = false;

        #region Events

        public event RequestItem OnRequestItem;

        internal event LoadViewDetails OnLoadViewDetails;

        public event delegate_OnGetHighlightTokens OnGetHighlightTokens;

        public event GetHighlightedHtmlBody OnGetHighlightedHtmlBody;

        internal event FileCreated OnFileCreated;

        #endregion Events

        #region Delegates

        public delegate System.Collections.Generic.Dictionary<string, HighlightTokens[]> delegate_OnGetHighlightTokens();

        public delegate object RequestItem(object p_itemID);

        public delegate string GetHighlightedHtmlBody(string p_HtmlBody);

        internal delegate bool LoadViewDetails(object p_viewDetails);

        internal delegate void FileCreated(string p_filePath);

        #endregion Delegates

        /// <summary>
        /// Runs on the worker thread, and its return value becomes the completion result passed to
        /// OnLoadViewDetails.
        /// </summary>
        internal abstract object InitViewDetails(object p_objectToView);

        public ViewPresenter()
        {
            CLASS_NAME = "ViewPresenter";
            try
            {
                // The runtime type name is used, so subclass instances log under their own class
                // name.
                CLASS_NAME = System.Convert.ToString(this.GetType().Name);
                m_bgworkerLoadView = new BackgroundWorker();
                RegisterBgWorkerEvents(true);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        protected virtual string m_GetHighlightedHtmlBody(string p_HtmlBody)
        {
            string l_strProcessedString = string.Empty;
            try
            {
                if (OnGetHighlightedHtmlBody != null)
                {
                    // With no subscriber the result is an empty string, not the input HTML.
                    l_strProcessedString = OnGetHighlightedHtmlBody(p_HtmlBody);
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "m_GetHighlightedHtmlBody", objException);
            }
            finally
            {
                p_HtmlBody = null;
            }
            return l_strProcessedString;
        }

        protected virtual bool m_LoadViewDetails(object p_viewDetails)
        {
            try
            {
                if (OnLoadViewDetails != null)
                {
                    // The completion handler ignores the bool returned by the subscriber.
                    return OnLoadViewDetails(p_viewDetails);
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "m_LoadViewDetails", objException);
            }
            finally
            {
                p_viewDetails = null;
            }
            // False is returned when there is no subscriber or the subscriber throws.
            return false;
        }

        protected virtual Dictionary<string, HighlightTokens[]> m_OnGetHighlightTokens()
        {
            try
            {
                if (OnGetHighlightTokens != null)
                {
                    return OnGetHighlightTokens();
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "m_OnGetHighlightTokens", objException);
            }
            return null;
        }

        protected virtual void m_FileCreated(string p_filePath)
        {
            try
            {
                // When raised from InitViewDetails this runs on the worker thread, so subscribers
                // are called off the thread that started the load.
                if (OnFileCreated != null)
                {
                    OnFileCreated(p_filePath);
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "m_FileCreated", objException);
            }
            finally
            {
                p_filePath = null;
            }
        }

        protected virtual object m_OnRequestItem(object p_itemID)
        {
            try
            {
                if (null != OnRequestItem)
                {
                    return OnRequestItem(p_itemID);
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "m_OnRequestItem", objException);
            }
            finally
            {
                p_itemID = null;
            }
            return null;
        }

        #region BG Worker Events

        /// <summary>
        /// Called with true from the constructor; passing false detaches the same handlers, because
        /// delegate equality matches the same target and method.
        /// </summary>
        private void RegisterBgWorkerEvents(bool register)
        {
            try
            {
                if (register)
                {
                    m_bgworkerLoadView.DoWork += new DoWorkEventHandler(m_bgworkerLoadView_DoWork);
                    m_bgworkerLoadView.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_bgworkerLoadView_RunWorkerCompleted);
                }
                else
                {
                    m_bgworkerLoadView.DoWork -= new DoWorkEventHandler(m_bgworkerLoadView_DoWork);
                    m_bgworkerLoadView.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(m_bgworkerLoadView_RunWorkerCompleted);
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterBgWorkerEvents", objException);
            }
        }

        public void GetViewDetails(object p_objectToView)
        {
            try
            {
                if (false == m_bgworkerLoadView.IsBusy)
                {
                    // The object is passed as the worker argument and reaches InitViewDetails
                    // unchanged.
                    m_bgworkerLoadView.RunWorkerAsync(p_objectToView);
                }
                else
                {
                    // the latest request is loaded as soon as the running one completes
                    m_objPendingView = p_objectToView;
                    m_blnIsViewPending = true;
                    // This direct call has a null sender, so it skips the pending check and is
                    // treated as cancelled. The view receives null and the busy message is logged,
                    // and the queued item loads when the running worker completes.
                    m_bgworkerLoadView_RunWorkerCompleted(null, new RunWorkerCompletedEventArgs(null, new System.Exception("m_bgworkerLoadView is Busy."), true));
                }
            }
            catch (System.Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "OnTabSelected", objException);
            }
        }

        void m_bgworkerLoadView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Only a real completion has a sender; if a request is waiting, it is started
                // right away and this run's result is not delivered to the view.
                if (null != sender && m_blnIsViewPending)
                {
                    m_blnIsViewPending = false;
                    // RunWorkerAsync can be called here because the worker no longer reports busy
                    // by the time RunWorkerCompleted is raised.
                    m_bgworkerLoadView.RunWorkerAsync(m_objPendingView);
                    return;
                }
                if (e.Cancelled)
                {
                    // A cancelled outcome clears the view with null and logs e.Error.
                    m_LoadViewDetails(null);
                    MainUserControl.LogError(CLASS_NAME, "m_bgworkerLoadView_RunWorkerCompleted", e.Error);
                }
                else
                {
                    // If InitViewDetails threw inside DoWork, the result stays null and the view
                    // receives null.
                    m_LoadViewDetails(e.Result);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_bgworkerLoadView_RunWorkerCompleted", ex);
            }
            finally
            {
            }
        }

        void m_bgworkerLoadView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                e.Result = InitViewDetails(e.Argument);
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "m_bgworkerLoadView_DoWork", objException);
            }
        }

        #endregion BG Worker Events
        private string RemoveInvalidCharsFromFileName(string filename)
        {
            // Uses the same replacement rule as the public copy in MailViewPresenter: invalid
            // characters become '_' and the name is capped at 250 characters.
            string l_strReturnedFileName = filename;
            char[] invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars();
            foreach (char invalidFileNameChar in invalidFileNameChars)
            {
                l_strReturnedFileName = l_strReturnedFileName.Replace(invalidFileNameChar, '_');
            }
            if (l_strReturnedFileName.Length > 250)
            {
                l_strReturnedFileName = l_strReturnedFileName.Substring(0, 250);
            }
            return l_strReturnedFileName;
        }

        /// <summary>
        /// Finds the first "charset=" regardless of case and takes the name up to the next quote,
        /// else the next semicolon, else the next space. In &lt;meta content="text/html;
        /// charset=iso-8859-1"&gt; the closing quote ends the name, giving iso-8859-1, while
        /// charset="utf-8" skips the opening quote and gives utf-8.
        /// </summary>
        protected string getCharSet(string p_strHtmlBody)
        {
            string ret = "";
            string l_strCharSet = "charset=";
            try
            {
                if (p_strHtmlBody != null)
                {
                    int l_intEndIndex = -1, l_intStartCharSetIndex, l_intCharsetLen = 0;
                    if ((l_intStartCharSetIndex = p_strHtmlBody.IndexOf(l_strCharSet, StringComparison.OrdinalIgnoreCase)) != -1)
                    {
                        l_intStartCharSetIndex = l_intStartCharSetIndex + l_strCharSet.Length;
                        if (l_intStartCharSetIndex < p_strHtmlBody.Length && p_strHtmlBody[l_intStartCharSetIndex] == '"')
                            l_intStartCharSetIndex++;// charset="utf-8": the name starts after the quote
                        l_intEndIndex = p_strHtmlBody.IndexOf("\"", l_intStartCharSetIndex + 1);
                        // When none of the three terminators is found, the length stays zero and
                        // an empty string is returned; null input also gives an empty string.
                        if (l_intEndIndex == -1)
                            l_intEndIndex = p_strHtmlBody.IndexOf(";", l_intStartCharSetIndex + 1);
                        if (l_intEndIndex == -1)
                            l_intEndIndex = p_strHtmlBody.IndexOf(" ", l_intStartCharSetIndex + 1);
                        if ((l_intEndIndex != -1) && (l_intEndIndex > l_intStartCharSetIndex))
                            l_intCharsetLen = l_intEndIndex - l_intStartCharSetIndex;
                        if (l_intCharsetLen > 0)
                            ret = p_strHtmlBody.Substring(l_intStartCharSetIndex, l_intCharsetLen);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "getCharSet", ex);
            }
            return ret;
        }
    }
}
