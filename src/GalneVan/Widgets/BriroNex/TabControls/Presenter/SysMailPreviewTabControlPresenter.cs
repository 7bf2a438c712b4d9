using System;
using CDT.SysMessagingItems;
using GalneVan.Widgets.BriroNex.TabPages.View;

namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    internal class SysMailPreviewTabControlPresenter : SysPreviewTabControlPresenter
    {
        private string CLASS_NAME;

         /// <summary>
        /// Constructor
        /// </summary>
        public SysMailPreviewTabControlPresenter()
        {
            CLASS_NAME = "SysMailPreviewTabControlPresenter";
            try
            {
 
                CLASS_NAME = Convert.ToString(this.GetType().Name);

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        protected override bool CompareObjects(object p_currentObject, object p_newObject)
        {
            string methodName = "CompareObjects";
            bool retVal = false;
            Mail synceesessionWorkSpaceModelCurrent = null;
            Mail synceesessionWorkSpaceModelNew = null;
            string uniquidCurrent = null;
            string uniquidNew = null;
            try
            {
                synceesessionWorkSpaceModelCurrent = (Mail)p_currentObject;
                synceesessionWorkSpaceModelNew = (Mail)p_newObject;
                if ((null == synceesessionWorkSpaceModelCurrent) && (null == synceesessionWorkSpaceModelNew))
                    retVal = true;
                if ((null != synceesessionWorkSpaceModelCurrent) && (null != synceesessionWorkSpaceModelNew))
                {
                    if ((null != synceesessionWorkSpaceModelCurrent.m_objMail_ID) && (null != synceesessionWorkSpaceModelNew.m_objMail_ID))
                    {
                        uniquidCurrent = synceesessionWorkSpaceModelCurrent.m_objMail_ID.GetUniqueID();
                        uniquidNew = synceesessionWorkSpaceModelNew.m_objMail_ID.GetUniqueID();
                        if (0 == String.Compare(uniquidCurrent, uniquidNew))
                            retVal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, methodName, ex);
            }
            finally
            {
                p_currentObject = null;
                p_newObject = null;
                synceesessionWorkSpaceModelCurrent = null;
                synceesessionWorkSpaceModelNew = null;
                uniquidCurrent = null;
                uniquidNew = null;
            }
            return retVal;
        }

    }
}
