/*
 * Feeds raw header text to EmailHopViewPresenter. GetIP pulls one entry per Received header and
 * reports the receiving domain. GetData turns those entries and the domain into hop records. Hops
 * wraps both calls and returns an empty array when GetData gives null.
 */
using System.Collections;
using System.Linq;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using Xunit;
using Hop = GalneVan.Widgets.BriroNex.TabPages.Presenter.EmailHopViewPresenter.EmailHopDetails;

namespace GalneVan.Widgets.BriroNex.Tests
{
    /// <summary>The rules that turn Received: headers into hops (EmailHopViewPresenter.GetIP/GetData).</summary>
    public class HopParsingTests
    {
        /// <summary>
        /// GetIP's list and domain are the input of GetData, so the two calls must run in this
        /// order.
        /// </summary>
        private static Hop[] Hops(string p_header, out ArrayList p_ips, out string p_domain)
        {
            EmailHopViewPresenter presenter = new EmailHopViewPresenter();
            p_ips = presenter.GetIP(p_header, out p_domain);
            ArrayList hops;
            presenter.GetData(p_ips, p_domain, out hops);
            return hops == null ? new Hop[0] : hops.Cast<Hop>().ToArray();
        }

        [Fact]
        public void EachPairOfReceivedHeadersIsOneHopFromTheOlderToTheNewer()
        {
            ArrayList ips;
            string domain;
            Hop[] hops = Hops(
                "Received: from b.example.org (198.51.100.7) by c.example.net with SMTP;\r\n\tTue, 01 Dec 2026 10:00:00 +0000\r\n" +
                "Received: from a.example.org (192.0.2.5) by b.example.org with SMTP;\r\n\tTue, 01 Dec 2026 09:59:00 +0000\r\n" +
                "Received: from client (203.0.113.1) by a.example.org with SMTP; Tue, 01 Dec 2026 09:58:00 +0000\r\n" +
                "Subject: x", out ips, out domain);

            // Each entry is the sending address, two underscores, and the date in lower case, kept
            // in header order, newest first.
            Assert.Equal(new[] { "198.51.100.7__tue, 01 dec 2026 10:00:00 +0000", "192.0.2.5__tue, 01 dec 2026 09:59:00 +0000",
                "203.0.113.1__tue, 01 dec 2026 09:58:00 +0000" }, ips.Cast<string>());
            // Three headers give two hops, each from an older entry's address to the next newer
            // one, so the oldest header's address is the first source.
            Assert.Equal(new[] { "203.0.113.1", "192.0.2.5" }, hops.Select(h => h.SourceIP));
            Assert.Equal(new[] { "192.0.2.5", "198.51.100.7" }, hops.Select(h => h.DestinationIP));
            // A hop's time is the destination entry's date, in upper case.
            Assert.Equal("TUE, 01 DEC 2026 09:59:00 +0000", hops[0].Time);
        }

        [Fact]
        public void OneReceivedHeaderGoesToTheReceivingDomain()
        {
            ArrayList ips;
            string domain;
            // A single Received header gives one entry and no pair, so the hop goes to the domain
            // taken from the "by" part.
            Hop[] hops = Hops("Received: from client (192.0.2.5) by relay.net with SMTP; Tue, 01 Dec 2026 09:58:00 +0000", out ips, out domain);

            // Trim, because the domain text may keep surrounding spaces.
            Assert.Equal("relay.net", domain.Trim());
            Hop hop = Assert.Single(hops);
            Assert.Equal("192.0.2.5", hop.SourceIP);
            // The domain becomes the destination, in upper case.
            Assert.Equal("RELAY.NET", hop.DestinationIP.Trim());
        }

        [Fact]
        public void AHostWithoutAnAddressIsNamedAndAnOddDateIsKeptAsWritten()
        {
            ArrayList ips;
            string domain;
            Hops("Received: from mail.example.org with ESMTP id 42; 1 Dec 2026 9:58", out ips, out domain);

            // With no address in parentheses, the host name after "from" takes its place, and the
            // unusual date text is kept as written, in lower case.
            Assert.Equal("mail.example.org__1 dec 2026 9:58", Assert.Single(ips));
        }

        [Fact]
        public void NoReceivedHeaderGivesNoHop()
        {
            ArrayList ips;
            string domain;
            // Without a Received header there are no entries and no hops, and Hops gets an empty
            // array instead of null.
            Assert.Empty(Hops("Subject: nothing here\r\nFrom: a@example.org", out ips, out domain));
            Assert.Empty(ips);
        }
    }
}
