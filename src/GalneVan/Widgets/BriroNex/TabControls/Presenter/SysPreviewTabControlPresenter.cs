/*
 * Holds the item currently previewed in a tab control and lets a tab's view load it when the tab
 * is selected. It also tracks the files that views create, so they can be deleted once the item
 * changes. SetObjectToView asks the virtual CompareObjects whether the new item matches the
 * current one. Only when it differs does it hand the collected file list to a thread-pool worker
 * for deletion, start a fresh list and store the new item. OnFileCreated appends paths to that
 * list, and GetItem forwards an ID to the OnRequestItem handler. Each construction also calls
 * MessageClass.AddSupportedExtension.
 */
using System;
using System.Collections;
using GalneVan.Widgets.BriroNex.Calendar;
using System.Threading;
using System.IO;
using GalneVan.Widgets.BriroNex.TabPages.View;
using System.Windows.Forms;
using CDT.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    /// <summary>
    /// This class acts as a presenter for all the tab pages
    /// </summary>
    internal class SysPreviewTabControlPresenter
    {
        #region Declarations
        /// <summary>
        /// Used to store the clas name
        /// </summary>
        private string CLASS_NAME;
        /// <summary>
        /// Method store the object to show/view in the tab
        /// </summary>
        private object m_objectToView;

        /// <summary>
        /// this handler will be invoked when ever tab needs an objetc to view 
        /// </summary>
        public event RequestItem OnRequestItem;

        /// <summary>
        /// Runtime type of the last non-null object stored through ObjectToView. Storing null
        /// leaves the previous type in place.
        /// </summary>
        public Type m_objectToViewType;
        /// <summary>
        /// Paths reported through OnFileCreated for the current item. The field is null until the
        /// first path arrives and is reset to null whenever the item changes.
        /// </summary>
        private ArrayList m_previouslyCreatedFiles;

        #endregion
        #region Properties

        /// <summary>
        /// This method is used to store the object to view
        /// </summary>
        protected Object ObjectToView
        {
            get
            {
                return this.m_objectToView;
            }
            set
            {
                this.m_objectToView = value;
                // Only a non-null value updates m_objectToViewType. Clearing the object keeps the
                // stale type.
                if (null != this.m_objectToView)
                    this.m_objectToViewType = this.m_objectToView.GetType();
            }
        }
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public SysPreviewTabControlPresenter()
        {
            CLASS_NAME = "SysPreviewTabControlPresenter";
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                MessageClass.AddSupportedExtension();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }
        #endregion

        #region public methods


        
        /// <summary>
        /// This method set the object to view and also compares the objects
        /// </summary>
        /// <param name="p_objObjectToView">Object needs to view</param>
        public bool SetObjectToView(Object p_objObjectToView)
        {

            string methodName = "SetObjectToView";
            bool retVal = false;
            try
            {
                // The base CompareObjects returns true only when both values are null. For
                // example, with nothing stored and a new mail passed in, it returns false and the
                // mail replaces the current item.
                if (!this.CompareObjects(ObjectToView, p_objObjectToView))
                {
                    // The old list reference goes to the worker before the next line clears the
                    // field. The worker deletes the old item's files while new paths collect in a
                    // fresh list. A null list is passed when no files were created, and the worker
                    // returns at once.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(DeletePreviouslyCreatedFile), this.m_previouslyCreatedFiles);
                    this.m_previouslyCreatedFiles = null;
                    ObjectToView = null;
                    ObjectToView = p_objObjectToView;
                    // True tells the caller that the item was replaced. False means it matched the
                    // current item or an exception was logged.
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, methodName, ex);
            }
            finally
            {
                p_objObjectToView = null;
            }
            return retVal;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Default equality matches only two nulls. Anything else counts as different, including
        /// the same instance passed twice.
        /// </summary>
        protected virtual bool CompareObjects(Object p_currentObject, Object p_newObject)
        {
            string methodName = "CompareObjects";
            bool retVal = false;
            try
            {
                if ((null == p_currentObject) && (null == p_newObject))
                    retVal = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, methodName, ex);
            }
            finally
            {
                p_currentObject = null;
                p_newObject = null;
            }
            return retVal;
        }
        
        
        /// <summary>
        /// Does nothing while no item is stored. If an item is stored and p_argument is null, the
        /// call throws and the error is logged.
        /// </summary>
        public virtual void OnTabSelected(GalneVan.Widgets.BriroNex.TabPages.View.ViewUserControl p_argument)
        {
            try
            {
                if (null != ObjectToView)
                {
                    p_argument.LoadView(ObjectToView);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "OnTabSelected", ex);
            }
        }

        /// <summary>
        /// This method deletes all the previously created files by 
        /// all the views.
        /// </summary>
        /// <param name="p_previouslyCreatedFiles"></param>
        private void DeletePreviouslyCreatedFile(Object p_previouslyCreatedFiles)
        {

            ArrayList files = null;
            try
            {
                // Runs on a thread-pool thread, not the UI thread. A null argument means no files
                // were recorded.
                if (null == p_previouslyCreatedFiles)
                    return;
                files = p_previouslyCreatedFiles as ArrayList;
                // Each delete is wrapped on its own, so a failure on one path is swallowed and the
                // remaining paths are still tried. Paths that no longer exist are skipped.
                foreach (string file in files)
                {
                    try
                    {
                        if (File.Exists(file))
                        {
                            File.Delete(file);
                        }
                    }
                    catch (Exception ex)
                    { }
                }
            }
            catch (Exception ex)
            { }
            finally
            {
                files = null;
                p_previouslyCreatedFiles = null;
            }
        }
        #endregion

        internal void OnFileCreated(string p_filePath)
        {
            try
            {
                // The list is created lazily because SetObjectToView resets the field to null on
                // every item change.
                if (null == this.m_previouslyCreatedFiles)
                    this.m_previouslyCreatedFiles = new ArrayList();

                this.m_previouslyCreatedFiles.Add(p_filePath);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "OnFileCreated", ex);
            }
            finally
            {
                p_filePath = null;
            }
        }

        /// <summary>
        /// Returns the handler's result, or null when no handler is attached or the handler throws.
        /// If several handlers are attached, only the last one's return value comes back.
        /// </summary>
        protected object GetItem(object p_ItemId)
        {
            try
            {
                if (null != OnRequestItem)
                {
                    return OnRequestItem(p_ItemId);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetItem", ex);
            }
            finally
            {
                p_ItemId = null;
            }
            return null;
        }
        /// <summary>
        /// Signature for OnRequestItem, mapping an item ID to the item object.
        /// </summary>
        public delegate Object RequestItem(object p_itemID);

    }
}
