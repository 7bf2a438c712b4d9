// Stand-in for the maker's message data model library (CDT.SysMessagingItems), which is not in this
// repository: plain data classes with the members the controls use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace CDT.SysMessagingItems
{
    /// <summary>
    /// Identity built from the parts it was made with: two IDs of the same parts are equal. The parts are
    /// public so that a DataTable holding IDs serializes them.
    /// </summary>
    [Serializable]
    public abstract class ItemIDBase
    {
        public string[] Parts = new string[0];

        protected ItemIDBase() { }

        protected ItemIDBase(params string[] p_parts)
        {
            Parts = p_parts;
        }

        public string GetUniqueID()
        {
            return GetType().Name + ":" + string.Join("|", Parts);
        }

        public override bool Equals(object obj)
        {
            ItemIDBase other = obj as ItemIDBase;
            return other != null && other.GetUniqueID() == GetUniqueID();
        }

        public override int GetHashCode()
        {
            return GetUniqueID().GetHashCode();
        }

        public override string ToString()
        {
            return GetUniqueID();
        }
    }

    [Serializable]
    public class FolderID : ItemIDBase
    {
        public FolderID() { }

        public FolderID(string p_storeID, string p_folderPath) : base(p_storeID, p_folderPath) { }

        public string GetUniqueFolderID()
        {
            return GetUniqueID();
        }
    }

    /// <summary>ID of an item (mail, contact, appointment, journal) in a folder.</summary>
    [Serializable]
    public abstract class ItemID : ItemIDBase
    {
        public FolderID m_objFolderID;

        protected ItemID() { }

        protected ItemID(FolderID p_folderID, string p_entryID)
            : base(p_folderID == null ? "" : p_folderID.GetUniqueFolderID(), p_entryID)
        {
            m_objFolderID = p_folderID;
        }
    }

    [Serializable]
    public class MailID : ItemID
    {
        public MailID() { }

        public MailID(FolderID p_folderID, string p_entryID) : base(p_folderID, p_entryID) { }
    }

    [Serializable]
    public class ContactID : ItemID
    {
        public ContactID() { }

        public ContactID(FolderID p_folderID, string p_entryID) : base(p_folderID, p_entryID) { }
    }

    [Serializable]
    public class AppointmentID : ItemID
    {
        public AppointmentID() { }

        public AppointmentID(FolderID p_folderID, string p_entryID) : base(p_folderID, p_entryID) { }
    }

    [Serializable]
    public class JournalID : ItemID
    {
        public JournalID() { }

        public JournalID(FolderID p_folderID, string p_entryID) : base(p_folderID, p_entryID) { }
    }

    /// <summary>ID of an attachment; m_objItemID is the ID of the item that holds it.</summary>
    [Serializable]
    public class AttachmentID : ItemIDBase
    {
        public object m_objItemID;

        public AttachmentID(string p_storeID, string p_folderID, string p_itemID, string p_attachmentIndex, string p_fileName)
            : base(p_storeID, p_folderID, p_itemID, p_attachmentIndex, p_fileName) { }
    }

    public class GenericMessageItem
    {
        public ArrayList Attachments { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string MessageClass { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime SentOn { get; set; }
        public bool UnRead { get; set; }
        public int Importance { get; set; }
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public string SenderEmailType { get; set; }
        public string Categories { get; set; }
    }

    public class Mail : GenericMessageItem
    {
        public MailID m_objMail_ID;
        public string m_strEMLFilePath;
        public Dictionary<string, ArrayList> m_dictInternetHeaderProps;
        public byte[] ByteArrHtmlBody { get; set; }
        public int InternetCodepage { get; set; }
        public string HTMLBody { get; set; }
        public string RTFBody { get; set; }
        public string BodyPrefix { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public DateTime ReceivedDateTime { get; set; }
        public string InternetMessageID { get; set; }
        public int Size { get; set; }
        public string MD5 { get; set; }
        public bool IsDeleted { get; set; }
        public string TransportMessageHeader { get; set; }
    }

    public class Attachment
    {
        public AttachmentID Attachment_ID { get; set; }
        public string FileName { get; set; }
        public string DisplayName { get; set; }
        public string Extension { get; set; }
        public byte[] AsArray { get; set; }
        public int FileSize { get; set; }
        public bool IsEmbeded { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime LastModificationTime { get; set; }
        public string Attachment_Path { get; set; }
        public object EmbeddedMessage { get; set; }
    }

    public class ContactItem : GenericMessageItem
    {
        public ContactID Contact_ID { get; set; }
        public string FullName { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Suffix { get; set; }
        public string NickName { get; set; }
        public string CompanyName { get; set; }
        public string JobTitle { get; set; }
        public string Email1Address { get; set; }
        public string Email2Address { get; set; }
        public string Email3Address { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string Business2TelephoneNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string OtherTelephoneNumber { get; set; }
        public string HomeFaxNumber { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string HomeAddress { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressState { get; set; }
        public string HomeAddressCountry { get; set; }
        public string HomeAddressPostalCode { get; set; }
        public string BusinessAddress { get; set; }
        public string BusinessAddressCity { get; set; }
        public string BusinessAddressState { get; set; }
        public string BusinessAddressCountry { get; set; }
        public string BusinessAddressPostalCode { get; set; }
        public string WebPage { get; set; }
        public string BusinessHomePage { get; set; }
        public string OrganizationalIDNumber { get; set; }
        public DateTime ReceivedTime { get; set; }
    }

    public class AppointmentItem : GenericMessageItem
    {
        public AppointmentID Appointment_ID { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Location { get; set; }
        public bool IsRecurring { get; set; }
    }

    public class JournalItem : GenericMessageItem
    {
        public JournalID Journal_ID { get; set; }
        public string Type { get; set; }
        public string TypeDescription { get; set; }
        public DateTime Start { get; set; }
        public int Duration { get; set; }
        public string Companies { get; set; }
        public string ContactNames { get; set; }
        public string Contacts { get; set; }
    }
}
