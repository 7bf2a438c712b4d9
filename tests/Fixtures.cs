/*
 * Shared helpers for the tests. HtmlEml is a fixed multipart message with two Received headers, an
 * HTML body and one text attachment. NewFolder makes a unique temporary folder, and MailFromEml
 * writes a message into such a folder and reads it back through PreviewExample.Messages.Load.
 */
using System;
using System.IO;
using CDT.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.Tests
{
    /// <summary>Folders and messages the tests make.</summary>
    internal static class Fixtures
    {
        /// <summary>
        /// Lines end in CRLF, folded header lines start with a tab, and the boundary b1 separates
        /// the HTML part from the attachment part.
        /// </summary>
        public const string HtmlEml =
            "Received: from mx1.example.org (198.51.100.7) by mx2.example.net (203.0.113.9) with SMTP;\r\n\tTue, 01 Dec 2026 10:00:00 +0000\r\n" +
            "Received: from client.example.org (192.0.2.5) by mx1.example.org (198.51.100.7) with SMTP;\r\n\tTue, 01 Dec 2026 09:59:00 +0000\r\n" +
            "From: Alice <alice@example.org>\r\nTo: Bob <bob@example.net>\r\nSubject: Quarterly report\r\n" +
            "Date: Tue, 1 Dec 2026 09:58:00 +0000\r\nMessage-ID: <q1@example.org>\r\nMIME-Version: 1.0\r\n" +
            "Content-Type: multipart/mixed; boundary=\"b1\"\r\n\r\n" +
            "--b1\r\nContent-Type: text/html\r\n\r\n<p>Hello <b>Bob</b></p>\r\n" +
            "--b1\r\nContent-Type: text/plain; name=\"notes.txt\"\r\nContent-Disposition: attachment; filename=\"notes.txt\"\r\n\r\nsome notes\r\n" +
            "--b1--\r\n";

        public static string NewFolder()
        {
            // A GUID in "N" format is 32 hex digits without dashes, so each call gets a new
            // folder. Nothing here deletes the folders.
            string folder = Path.Combine(Path.GetTempPath(), "briro-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>A Mail read from an .eml written into a new folder, as the example builds it.</summary>
        public static Mail MailFromEml(string p_eml, out string p_folder)
        {
            // The folder goes back to the caller so that files written beside message.eml can be
            // found.
            p_folder = NewFolder();
            string path = Path.Combine(p_folder, "message.eml");
            File.WriteAllText(path, p_eml);
            return PreviewExample.Messages.Load(path);
        }
    }
}
