/*
 * Rebuilds the route a mail took from its raw header text and hands it out as a list of hops.
 * GetIP folds tab-continued lines and scans each "received: by" and "received: from" line, and
 * their x- forms. From each it takes the first IPv4 address, or the host text if there is none,
 * plus a date found on that line or the lines that continue it, and stores each distinct pair as
 * "host__date" in line order. GetData then pairs neighbouring entries from the bottom of that list
 * upward, with DestinationDomainName from GetIP as the destination of a lone entry. Errors are
 * logged per line or per hop, so one bad line does not stop the rest.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;


namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class EmailHopViewPresenter : ViewPresenter
    {
        private const string CLASS_NAME = "EmailHopViewPresenter";

        /// <summary>
        /// Lower-case markers matched against lines that GetIP has already lower-cased. Each x-
        /// form contains its plain form as a substring, so an "x-received: by" line also passes a
        /// plain "received: by" test.
        /// </summary>
        internal const string RECIVED_BY = "received: by";
        internal const string X_RECIVED_BY = "x-received: by";
        internal const string RECIVED_FROM = "received: from";
        internal const string X_RECIVED_FROM = "x-received: from";

        /// <summary>
        /// Read only through EmailTags, whose comparisons lower-case each entry first.
        /// </summary>
        internal const string X_ORIGINATING_IP = "X-Originating-IP:";
        /// <summary>
        /// Word that ends the host text in GetIpAlternateName. It is searched case-sensitively,
        /// which matches because GetIP passes lower-cased lines.
        /// </summary>
        internal const string WITH_TAG = "with";

        /// <summary>
        /// Header field names that mark the start of a new header line. ContainsEmailTag uses them
        /// to stop GetIP from appending further lines to a received line, and IsMailTag uses them
        /// to test for an exact field name.
        /// </summary>
        private String[] EmailTags;

        #region DataCollection

        /// <summary>
        /// One hop in display form: upper-cased source, destination and time. Each field stays null
        /// when its part was empty.
        /// </summary>
        internal class EmailHopDetails
        {
            internal string SourceIP;
            internal string DestinationIP;
            internal string Time;
        }

        public EmailHopViewPresenter()
        {
            EmailTags = new String[]
            {
                RECIVED_BY,X_RECIVED_BY,RECIVED_FROM,"Received-SPF:","Authentication-Results:","delivered-to:","return-path:","from:",
                "to:","Subject:","date:","cc:","bcc:","message-id:","MIME-Version:","Content-Type:","Content-Length:","X-Mailer:","Thread-Index:",
                "Content-Language:","Content-Transfer-Encoding:","Delivered-To:","Sent:","Posted By:","X-Apparently-To:",
                "X-YMailISG:",X_ORIGINATING_IP,"Content-Transfer-Encoding:","DKIM-Signature:"
            };
        }

        /// <summary>
        /// Turns GetIP's "host__date" list into hops. With n entries it makes n-1 hops by walking i
        /// from the last index down to 1: entry i gives the source, and entry i-1 gives the
        /// destination and the time. For example, ["a__t1","b__t2","c__t3"] yields c to b at t2,
        /// then b to a at t1. An empty list leaves emailHopDetails null, and so does a null list,
        /// whose exception is logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void GetData(ArrayList p_IPList, string DestinationDomainName, out ArrayList emailHopDetails)
        {
            int IPCount = 0;
            string Received_By = string.Empty;
            string X_Received_By = string.Empty;
            string Received_From = string.Empty;
            string X_Received_From = string.Empty;
            string SourceIP = string.Empty;
            string Destination = string.Empty;
            string Time = string.Empty;

            DateTime datecurrent = DateTime.MinValue;
            DateTime datenext = DateTime.MinValue;

            string[] SplittedItem = null;

            EmailHopDetails objDetails = null;

            emailHopDetails = null;

            try
            {
                IPCount = p_IPList.Count;
                if (IPCount != 0)
                {
                    if (IPCount != 1)
                    {
                        emailHopDetails = new ArrayList();
                        for (int i = (IPCount - 1); i > 0; i--)
                        {
                            try
                            {
                                Destination = p_IPList[i].ToString();
                                SplittedItem = Destination.Split(new String[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
                                SourceIP = SplittedItem[0];

                                Destination = string.Empty;
                                SplittedItem = null;
                                // Time is cleared for each hop, so a destination without a date
                                // does not inherit the previous hop's time.
                                Time = string.Empty;

                                Destination = p_IPList[i - 1].ToString();
                                // RemoveEmptyEntries means an entry stored with no date ("host__")
                                // splits into one part, so only the host is read and Time stays
                                // empty.
                                SplittedItem = Destination.Split(new String[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
                                Destination = SplittedItem[0];
                                if (SplittedItem.Length > 1)
                                {
                                    Time = SplittedItem[1];
                                }

                                if (string.IsNullOrEmpty(Destination))
                                {
                                    Destination = DestinationDomainName;
                                }

                                objDetails = new EmailHopDetails();
                                if (!string.IsNullOrEmpty(SourceIP))
                                    objDetails.SourceIP = SourceIP.ToUpper();
                                if (!string.IsNullOrEmpty(Destination))
                                    objDetails.DestinationIP = Destination.ToUpper();
                                if (!string.IsNullOrEmpty(Time))
                                    objDetails.Time = Time.ToUpper();
                                emailHopDetails.Add(objDetails);
                            }
                            catch (Exception ex)
                            {
                                // A malformed entry drops only its own hop, and the loop goes on
                                // with the next pair.
                                MainUserControl.LogError(CLASS_NAME, "GetData", ex);
                            }
                        }
                    }
                    else
                    {
                        // With a single entry, Destination is still its initial empty string, so
                        // the hop always goes to DestinationDomainName. If that is null,
                        // DestinationIP stays null.
                        emailHopDetails = new ArrayList();
                        Received_By = p_IPList[0].ToString();
                        SplittedItem = Received_By.Split(new String[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
                        SourceIP = SplittedItem[0];

                        if (SplittedItem.Length > 1)
                        {
                            Time = SplittedItem[1];
                        }

                        if (string.IsNullOrEmpty(Destination))
                        {
                            Destination = DestinationDomainName;
                        }

                        objDetails = new EmailHopDetails();
                        if (!string.IsNullOrEmpty(SourceIP))
                            objDetails.SourceIP = SourceIP.ToUpper();
                        if (!string.IsNullOrEmpty(Destination))
                            objDetails.DestinationIP = Destination.ToUpper();
                        if (!string.IsNullOrEmpty(Time))
                            objDetails.Time = Time.ToUpper();
                        emailHopDetails.Add(objDetails);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetData", ex);
            }
            finally
            {
                p_IPList = null;
                DestinationDomainName = null;
                Received_By = null;
                X_Received_By = null;
                Received_From = null;
                X_Received_From = null;
                 SourceIP = null;
                 Destination = null;
                 Time = null;
                 SplittedItem = null;
            }
        }

        /// <summary>
        /// Finds dotted-quad tokens of 1 to 3 digits per part, without checking each part's value.
        /// Returns null only if the regex call throws, for example on a null header.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private MatchCollection GetIPAddress(String p_EmailHeader)
        {
            MatchCollection matches = null;
            try
            {
                Regex regexp = new Regex(@"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b");

                matches = regexp.Matches(p_EmailHeader);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetIPAddress", ex);
            }
            return matches;
        }

        /// <summary>
        /// Returns distinct "host__date" strings in the order their lines appear. It also sets
        /// DestinationDomainName to the first "by name.tld" found on a "received: from" line, or
        /// leaves it null. Every line is lower-cased and trimmed before matching, so stored hosts
        /// and dates stay lower case until GetData upper-cases them. A null header throws on Trim,
        /// and the error is logged and an empty list returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal ArrayList GetIP(string p_EMLHeader, out string DestinationDomainName)
        {
            ArrayList IP_List = new ArrayList();
            DestinationDomainName = null;
            string Recieved_By_Date = null;
            string From_Tagged_Date = null;
            try
            {
                String[] Lines = getLines(p_EMLHeader.Trim());
                MatchCollection matches;

                for (int i = 0; i < Lines.Length; i++)
                {
                    try
                    {
                        string Line = Lines[i].ToLower().Trim();

                        if (Line.Contains(RECIVED_BY.ToLower()) || Line.Contains(X_RECIVED_BY.ToLower()))
                        {
                            matches = GetIPAddress(Line);

                            string IP_Recived_By = string.Empty;
                            string Date = string.Empty;

                            if (matches.Count > 0)
                            {
                                IP_Recived_By = matches[0].Value.ToString();

                                if (Line.Contains(RECIVED_BY.ToLower()) && !Line.Contains(X_RECIVED_BY.ToLower()))
                                {
                                    Recieved_By_Date = IP_Recived_By;
                                }
                            }

                            // With no IPv4 address on the line, the host text before "with" (or
                            // before ';') is used instead, and a line giving neither is skipped.
                            if (string.IsNullOrEmpty(IP_Recived_By))
                            {
                                IP_Recived_By = GetIpAlternateName(Line);
                                if (string.IsNullOrEmpty(IP_Recived_By))
                                {
                                    continue;
                                }
                            }

                            // Collects the date. Pass 0 tests the line alone, and each later pass
                            // first appends the next line unless that line contains a known header
                            // tag. A full date match ends the search; otherwise Date holds the
                            // text after the first ';' of the growing Line, or null, and is
                            // overwritten on each pass. The outer index i is not advanced, so
                            // appended lines are still examined on their own later.
                            for (int nNextIndex = 0; i + nNextIndex < Lines.Length; nNextIndex++)
                            {
                                if (nNextIndex > 0)
                                {
                                    if (ContainsEmailTag(Lines[i + nNextIndex].ToLower().Trim()))
                                        break;

                                    // Line keeps the appended text after this loop, so the
                                    // "received: from" test below runs on the extended text.
                                    Line = Line + " " + Lines[i + nNextIndex].ToLower().Trim();
                                }

                                matches = GetTime(Line);
                                if (matches.Count > 0)
                                {
                                    Date = matches[0].Value;
                                    break;
                                }
                                else
                                {
                                    Date = GetTheDateTime(Line);
                                }
                            }

                            // Deduplicates on host and date together, so the same host with two
                            // different dates is kept twice. A null Date gives "host__".
                            if (!(IP_List.Contains(IP_Recived_By + "__" + Date)))
                                IP_List.Add(IP_Recived_By + "__" + Date);
                        }

                        if (Line.Contains(RECIVED_FROM.ToLower()) || Line.Contains(X_RECIVED_FROM.ToLower()))
                        {
                            matches = GetIPAddress(Line);

                            string IP_Recived_From = string.Empty;
                            string Date = string.Empty;

                            if (matches.Count > 0)
                            {
                                IP_Recived_From = matches[0].Value.ToString();
                            }

                            if (string.IsNullOrEmpty(IP_Recived_From))
                            {
                                IP_Recived_From = GetIpAlternateName(Line);
                                if (string.IsNullOrEmpty(IP_Recived_From))
                                {
                                    continue;
                                }
                            }

                            for (int nNextIndex = 0; i + nNextIndex < Lines.Length; nNextIndex++)
                            {
                                if (nNextIndex > 0)
                                {
                                    if(ContainsEmailTag(Lines[i + nNextIndex].ToLower().Trim()))
                                        break;

                                    Line = Line + " " + Lines[i + nNextIndex].ToLower().Trim();
                                }

                                // Plain "received: from" text, which an x- line also contains,
                                // sets the destination domain. Only the first such match across
                                // the whole header is kept.
                                if (Line.Contains(RECIVED_FROM.ToLower()))
                                {
                                    From_Tagged_Date = IP_Recived_From;
                                    matches = GetDestinaionDomain(Line);

                                    if (matches.Count > 0)
                                    {
                                        if (string.IsNullOrEmpty(DestinationDomainName))
                                            DestinationDomainName = matches[0].Value.Substring(2).Trim();// the match starts with "by"
                                    }
                                }

                                matches = GetTime(Line);
                                if (matches.Count > 0)
                                {
                                    Date = matches[0].Value;
                                    break;
                                }
                                else
                                {
                                    Date = GetTheDateTime(Line);
                                }
                            }

                            if (!IP_List.Contains(IP_Recived_From + "__" + Date))
                                IP_List.Add(IP_Recived_From + "__" + Date);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures on one line, such as a null MatchCollection, are logged, and
                        // the scan moves on to the next line.
                        MainUserControl.LogError(CLASS_NAME, "GetIP", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetIP", ex);
            }
            finally
            {
                Recieved_By_Date = null;
                From_Tagged_Date = null;
                p_EMLHeader = null;
            }
            return IP_List;
        }

        /// <summary>
        /// Fallback date: everything after the first ';' on the line, trimmed, or null when there
        /// is no ';'. For "received: by host; some date" it returns "some date".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetTheDateTime(string f_Line)
        {
            string TheTime = null;
            int Pos = -1;
            try
            {
                if (null == f_Line)
                    return null;

                if (f_Line.Contains(";"))
                {
                    Pos = f_Line.IndexOf(";");
                    TheTime = f_Line.Substring(Pos + 1);
                    TheTime = TheTime.Trim();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetTheDateTime", ex);
            }
            return TheTime;
        }

        /// <summary>
        /// Extracts a host name when a line has no IPv4 address. It takes the text before the first
        /// "with", dropping the character just before it (normally a space), or with no "with" the
        /// text before the first ';'. It then removes the received marker, testing x- forms first
        /// so that no stray "x-" is left behind. For example, "received: by mail.host with smtp"
        /// gives "mail.host". Returns null for an empty line.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetIpAlternateName(String f_Line)
        {
            int Pos = -1;
            string TheText = null;
            try
            {
                if (string.IsNullOrEmpty(f_Line))
                    return null;

                Pos = f_Line.IndexOf(WITH_TAG);
                TheText = Pos < 0 ? f_Line.Split(';')[0] : f_Line.Substring(0, Pos - 1);// without "with" the name runs up to the date

                if (TheText.ToLower().Contains(X_RECIVED_BY.ToLower()))
                    TheText = TheText.ToLower().Replace(X_RECIVED_BY.ToLower(), "");
                else if (TheText.ToLower().Contains(X_RECIVED_FROM.ToLower()))
                    TheText = TheText.ToLower().Replace(X_RECIVED_FROM.ToLower(), "");
                else if (TheText.ToLower().Contains(RECIVED_BY.ToLower()))
                    TheText = TheText.ToLower().Replace(RECIVED_BY.ToLower(), "");
                else if (TheText.ToLower().Contains(RECIVED_FROM.ToLower()))
                    TheText = TheText.ToLower().Replace(RECIVED_FROM.ToLower(), "");

                TheText = TheText.Trim();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetIpAlternateName", ex);
            }
            return TheText;
        }

        /// <summary>
        /// Matches the usual header date form: a three-letter weekday and comma, a two-digit day, a
        /// three-letter month, a four-digit year, hh:mm:ss, then a space and a signed four-digit
        /// zone offset. A one-digit day or a date without a weekday does not match, and GetIP then
        /// falls back to the text after ';'.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private MatchCollection GetTime(String data)
        {
            MatchCollection matches = null;
            try
            {
                Regex regexp = new Regex(@"\b[A-Za-z]{3}\,\s\d{2}\s[a-z,A-Z]{3}\s\d{4}\s\d{2}\:\d{2}\:\d{2}\b [\-\+]{1}\d{4}\b");

                matches = regexp.Matches(data);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetTime", ex);
            }
            return matches;
        }

        /// <summary>
        /// Finds "by", one whitespace, then letters, a dot and 2 to 6 letters ending at a word
        /// boundary. For example, "by mail.co.uk" matches as "by mail.co". The match still begins
        /// with "by", which GetIP strips.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private MatchCollection GetDestinaionDomain(String data)
        {
            MatchCollection matches = null;
            try
            {
                Regex regexp = new Regex(@"\b[bB]{1}[yY]{1}\s[A-Za-z]+\.[A-Za-z]{2,6}\b");

                matches = regexp.Matches(data);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetDestinaionDomain", ex);
            }
            return matches;
        }

        /// <summary>
        /// Unfolds tab-indented continuation lines: a '\n' directly followed by '\t' becomes '\t',
        /// joining the continuation to the previous line. The text is then split on '\n' with empty
        /// lines dropped. Lines continued with spaces stay separate and are joined later in GetIP,
        /// and any '\r' is removed by GetIP's Trim. Returns null if the scan throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private String[] getLines(String data)
        {
            ArrayList datalines = new ArrayList();
            String[] data_lines = null;
            try
            {
                String[] RowSplitter = { "\n" };
                String updated = "";
                for (int i = 0; i < data.Length; i++)
                {
                    char c = data[i];
                    if (c == '\n')
                    {
                        if (data[i + 1] == '\t')
                        {
                            c = '\t';
                        }
                    }
                    updated += c;
                }
                //Split up the text into an array of lines
                data_lines = updated.Split(RowSplitter, StringSplitOptions.RemoveEmptyEntries);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "getLines", ex);
            }
            return data_lines;
        }

        /// <summary>
        /// True only when the whole trimmed word equals one of EmailTags, compared in lower case.
        /// For example, "subject:" matches but "subject: hi" does not.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsMailTag(String word)
        {
            bool result = false;
            try
            {
                if (string.IsNullOrEmpty(word))
                {
                    return false;
                }

                string data = word.ToLower().Trim();

                for (int i = 0; i < EmailTags.Length; i++)
                {
                    if (data == EmailTags[i].ToLower().Trim())
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "IsMailTag", ex);
            }
            return result;
        }

        /// <summary>
        /// True when the lower-cased text contains any tag anywhere, not only at its start. GetIP
        /// uses it to decide that a following line begins a new header field. Short tags such as
        /// "to:" or "cc:" also match inside longer text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ContainsEmailTag(String word)
        {
            bool result = false;
            try
            {
                if (string.IsNullOrEmpty(word))
                {
                    return false;
                }

                string data = word.ToLower().Trim();

                for (int i = 0; i < EmailTags.Length; i++)
                {
                    if (data.Contains(EmailTags[i].ToLower().Trim()))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ContainsEmailTag", ex);
            }
            return result;
        }
        #endregion DataCollection

        internal class IPDetails
        {
            internal string SourceIP;
            internal string DestinationDomainName;
        }

        #region
        /// <summary>
        /// Returns the object unchanged, and no view details are built from it here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override object InitViewDetails(object p_objectToView)
        {
            return p_objectToView;
        }
        #endregion
    }
}
