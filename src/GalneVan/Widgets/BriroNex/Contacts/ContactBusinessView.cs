using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CoreDataTree.UI.MailPreview;

namespace GalneVan.Widgets.BriroNex.Contacts
{
    /// <summary>
    /// ContactBusinessView
    /// </summary>
    internal partial class ContactBusinessView : UserControl
    {
        /// <summary>
        /// The CLAS s_ NAME
        /// </summary>
        private const string CLASS_NAME = "ContactBusinessView";
        /// <summary>
        /// The all contact dt
        /// </summary>
        private DataTable AllContactDT = null;
        /// <summary>
        /// The selected contact dt
        /// </summary>
        private DataTable SelectedContactDT = null;
        /// <summary>
        /// The is CNTRL count increase
        /// </summary>
        private bool IsCntrlCountIncrease = true;
        /// <summary>
        /// The start point
        /// </summary>
        private int StartPoint = 0;
        /// <summary>
        /// The end point
        /// </summary>
        private int EndPoint = MessageClass.DefaultContactCount - 1;
        /// <summary>
        /// Cards are being filled; scrolling waits until they are
        /// </summary>
        private bool IsFillingCards = false;
        /// <summary>
        /// Gets or sets the contact data table.
        /// </summary>
        /// <value>The contact data table.</value>
        internal DataTable ContactDataTable
        {
            // Returns the table as stored, so this is null when the constructor was given null and
            // the setter has not run since.
            get { return AllContactDT; }
            set
            {
                // A null assignment is replaced by an empty table with the contact columns, so a
                // set through this property never leaves the table null.
                if (value != null)
                    AllContactDT = value;
                else
                    AllContactDT = DataStore.GetEmptyContactsFieldsDT();
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ContactBusinessView"/> class.
        /// </summary>
        /// <param name="p_objContactDT">The p_obj contact DT.</param>
        public ContactBusinessView(DataTable p_objContactDT)
        {
            InitializeComponent();
            // Stored as given, without the empty-table substitution the property setter applies.
            AllContactDT = p_objContactDT;
            // Hooked here in code so the wheel pages cards the same way the scroll bar's small
            // steps do.
            flowLayoutContactBase.MouseWheel += new MouseEventHandler(flowLayoutContactBase_MouseWheel);
        }
        /// <summary>
        /// Flow the layout contact base_ mouse wheel.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void flowLayoutContactBase_MouseWheel(object sender, MouseEventArgs e)
        {
            string strMethodName = "flowLayoutContactBase_MouseWheel";
            try
            {
                // A negative delta means the wheel turned toward the user. Zero and positive
                // deltas both page up.
                if (e.Delta < 0)
                {
                    ScrollDown();
                }
                else
                {
                    ScrollUP();
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, objException);
            }
        }
        #region Event_Small_Increment_Decrement
        /// <summary>
        /// Flow the layout contact base_ scroll.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ScrollEventArgs"/> instance containing the event data.</param>
        private void flowLayoutContactBase_Scroll(object sender, ScrollEventArgs e)
        {
            string strMethodName = "flowLayoutContactBase_Scroll";
            try
            {
                // Only vertical single-step scrolls page the cards. Large steps, thumb drags and
                // horizontal scrolling are ignored here.
                if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
                {
                    if (e.Type == ScrollEventType.SmallIncrement)
                    {
                        ScrollDown();
                    }
                    else if (e.Type == ScrollEventType.SmallDecrement)
                    {
                        ScrollUP();
                    }
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, objException);
            }
        }
        #endregion

        /// <summary>
        /// Flow the layout contact base_ mouse enter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void flowLayoutContactBase_MouseEnter(object sender, EventArgs e)
        {
            string strMethodName = "flowLayoutContactBase_MouseEnter";
            try
            {
                // Taking focus on mouse enter lets the panel receive MouseWheel events, which
                // Windows Forms sends to the focused control.
                flowLayoutContactBase.Focus();
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, objException);
            }
        }
        /// <summary>
        /// Delegate FetchContactObject
        /// </summary>
        /// <param name="p_obj">The p_obj.</param>
        /// <returns>System.Object.</returns>
        internal delegate object FetchContactObject(object p_obj);
        /// <summary>
        /// Occurs when [on fetching contact].
        /// </summary>
        internal event FetchContactObject OnFetchingContact;
        /// <summary>
        /// Fs the OBJ empty contact_ on fetching contact.
        /// </summary>
        /// <param name="p_obj">The p_obj.</param>
        /// <returns>System.Object.</returns>        
        private object f_objEmptyContact_OnFetchingContact(object p_obj)
        {
            string strMethodName = "f_objEmptyContact_OnFetchingContact";
            object ret = null;
            try
            {
                // With no subscriber, or when a subscriber throws, the card gets null back.
                if (OnFetchingContact != null)
                    ret = OnFetchingContact(p_obj);
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, objException);
            }
            return ret;
        }
        /// <summary>
        /// Delegate UpdateContactUI
        /// </summary>
        /// <param name="p_obj">The p_obj.</param>
        /// <param name="HighLightTokens">The high light tokens.</param>
        internal delegate void UpdateContactUI(object p_obj, Dictionary<string, HighlightTokens[]> HighLightTokens);
        /// <summary>
        /// Shows the contact detail.
        /// </summary>
        /// <param name="p_objContact">The p_obj contact.</param>
        /// <param name="HighLightTokens">The high light tokens.</param>
        internal void ShowContactDetail(object p_objContact, Dictionary<string, HighlightTokens[]> HighLightTokens)
        {
            string strMethodName = "ShowContactDetail";
            DetailContactControl objDetailControl = null;

            try
            {
                // Invoke is synchronous, so a background caller waits here until the modal dialog
                // is closed.
                if (this.InvokeRequired)
                {
                    UpdateContactUI objUpdateContaiUI = new UpdateContactUI(ShowContactDetail);
                    this.Invoke(objUpdateContaiUI, new object[] { p_objContact, HighLightTokens });
                }
                else
                {
                    objDetailControl = new DetailContactControl();
                    //Show the selected detail business card
                    objDetailControl.AssignValues(p_objContact, HighLightTokens);
                    objDetailControl.ChangeLanguage(ResourceMapper.SelectedLanguage);
                    objDetailControl.ShowDialog();
                    // A form shown with ShowDialog is not disposed on close, so it is disposed
                    // explicitly.
                    objDetailControl.Dispose();
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, objException);
            }
        }
        /// <summary>
        /// Scrolls the down.
        /// </summary>
        internal void ScrollDown()
        {
            string strMethodName = "ScrollDown";
            try
            {
                // AddBusinessCardCntrl calls Application.DoEvents, so wheel and scroll events can
                // arrive while a fill is running. Both page methods ignore them until the fill
                // ends.
                if (SelectedContactDT == null || IsFillingCards)
                    return;
                // Becomes false once a window runs past the last row. Further scroll-downs then do
                // nothing until ScrollUP or a folder change sets it again.
                if (IsCntrlCountIncrease)
                {
                    // The window moves by PageSize at both ends. If PageSize were 5 and
                    // DefaultContactCount 20, rows 0..19 would become rows 5..24.
                    StartPoint += MessageClass.PageSize;
                    EndPoint += MessageClass.PageSize;
                    AddORInitControls(SelectedContactDT);
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, objException);
            }
        }
        /// <summary>
        /// Scrolls up.
        /// </summary>
        internal void ScrollUP()
        {
            string strMethodName = "ScrollUP";
            try
            {
                if (SelectedContactDT == null || IsFillingCards)
                    return;
                StartPoint -= MessageClass.PageSize;
                EndPoint -= MessageClass.PageSize;
                // Moving above the first row snaps the window back to its start values and returns
                // without refilling, so the cards keep what they already show.
                if (StartPoint < 0)
                {
                    StartPoint = 0;
                    EndPoint = MessageClass.DefaultContactCount - 1;
                    return;
                }
                else
                {
                    // Moving up means rows exist below the window again, so scrolling down is
                    // allowed again.
                    IsCntrlCountIncrease = true;
                }
                AddORInitControls(SelectedContactDT);
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, objException);
            }
        }
        /// <summary>
        /// Adds the OR initialize controls.
        /// </summary>
        /// <param name="p_objCurrentDT">The p_obj current DT.</param>
        private void AddORInitControls(DataTable p_objCurrentDT)
        {
            string strMethodName = "AddORInitControls";
            int controlCount = 0;
            ContactBusinessCard objBusinessCard = null; ;
            try
            {
                // Cleared in finally, so an exception cannot leave scrolling blocked.
                IsFillingCards = true;
                if (p_objCurrentDT != null)
                {
                    // EndPoint is inclusive. The window holds EndPoint - StartPoint + 1 rows.
                    for (int counter = StartPoint; counter <= EndPoint; counter++)
                    {
                        try
                        {
                            // Reaching the end of the table ends the fill and blocks further
                            // scroll-downs.
                            if (p_objCurrentDT.Rows.Count <= counter)
                            {
                                IsCntrlCountIncrease = false;
                                break;
                            }
                            // Existing cards are reused by position. A new card is created only
                            // when the window has more rows than the panel has cards.
                            if (controlCount < flowLayoutContactBase.Controls.Count)
                            {
                                objBusinessCard = null;
                                objBusinessCard = (ContactBusinessCard)flowLayoutContactBase.Controls[controlCount];
                                objBusinessCard.InitValues(p_objCurrentDT.Rows[counter]);
                            }
                            else
                            {
                                AddBusinessCardCntrl(p_objCurrentDT.Rows[counter]);
                            }
                            // Skipped when a row throws, so the next row fills the same card slot.
                            controlCount++;
                        }
                        catch (Exception objInnerException)
                        {
                            MainUserControl.LogError(CLASS_NAME, strMethodName + "[For Loop]", objInnerException);
                        }
                    }
                    // Cards with index controlCount or higher, up to DefaultContactCount - 1, are
                    // left over from a fuller page. They are removed from the highest index down,
                    // so each removal leaves the lower indices still to be visited in place.
                    if (controlCount != MessageClass.DefaultContactCount)
                    {
                        for (int i = (MessageClass.DefaultContactCount - 1); i >= controlCount; i--)
                        {
                            if (i < flowLayoutContactBase.Controls.Count)
                                flowLayoutContactBase.Controls[i].Dispose();// disposing a card also removes it
                        }
                    }
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, objException);
            }
            finally
            {
                IsFillingCards = false;
            }
        }
        /// <summary>
        /// Sets the contact of selected folder.
        /// </summary>
        /// <param name="p_StrUniqFolderID">The p_ STR uniq folder ID.</param>
        /// <returns>The Total count of the Business card for that folder</returns>
        internal int SetContactOfSelectedFolder(string p_StrUniqFolderID)
        {
            string strMethodName = "SetContactOfSelectedFolder";
            DataView objDV = null;
            try
            {
                // A folder change always re-enables paging down.
                IsCntrlCountIncrease = true;
                if (!string.IsNullOrEmpty(p_StrUniqFolderID))
                {
                    // The filter is set on the shared DefaultView of AllContactDT. ToTable copies
                    // the matching rows into a new table, so later edits to SelectedContactDT do
                    // not reach AllContactDT.
                    objDV = AllContactDT.DefaultView;
                    // Single quotes are doubled so the ID stays one filter literal, e.g. a'b
                    // becomes 'a''b'.
                    objDV.RowFilter = "FolderIDString= '" + p_StrUniqFolderID.Replace("'", "''") + "'";
                    SelectedContactDT = objDV.ToTable();
                }
                else
                {
                    SelectedContactDT = DataStore.GetEmptyContactsFieldsDT();
                }
                // The window restarts at the first row for the new folder.
                StartPoint = 0;
                EndPoint = MessageClass.DefaultContactCount - 1;
                AddORInitControls(SelectedContactDT);
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, objException);
            }
            return SelectedContactDT.Rows.Count;
        }
        /// <summary>
        /// Delegate UpdateUI
        /// </summary>
        /// <param name="p_obj">The p_obj.</param>
        internal delegate void UpdateUI(object p_obj);
       /// <summary>
        /// Adds the business card CNTRL.
        /// </summary>
        /// <param name="p_objDataRow">The p_obj data row.</param>
        internal void AddBusinessCardCntrl(object p_objDataRow)
        {
            string strMethodName = "AddBusinessCardCntrl";
            ContactBusinessCard objBusinessCard = null;
            try
            {
                if (this.InvokeRequired)
                {
                    UpdateUI objUpdateUI = new UpdateUI(AddBusinessCardCntrl);
                    this.Invoke(objUpdateUI, new object[] { p_objDataRow });
                }
                else
                {
                    objBusinessCard=new ContactBusinessCard();
                    objBusinessCard.InitValues(p_objDataRow);
                    // The handler is attached only when a card is created. Reused cards keep their
                    // one subscription.
                    objBusinessCard.OnFetchingContact += new ContactBusinessCard.FetchContactObject(f_objEmptyContact_OnFetchingContact);
                    flowLayoutContactBase.Controls.Add(objBusinessCard);
                    // Lets each new card paint during a long fill. It also processes queued input,
                    // which is why IsFillingCards guards paging.
                    Application.DoEvents();
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, objException);
            }
        }

        /// <summary>
        /// Changes the language.
        /// </summary>
        internal void ChangeLanguage()
        {
            string strMethodName = "ChangeLanguage";
            try
            {
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, objException);
            }
        }
    }
}
