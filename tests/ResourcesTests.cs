/*
 * Tests the generated Resources accessors, reading them both through reflection and directly.
 * StringNames feeds the theory one property name per static non-public string property. Each such
 * value must be non-empty and must read the same after Resources.Culture is set to fr-FR. The
 * facts check the leading bytes of the binary resources, and check that the mail texts contain the
 * Base64 form of those binaries and other string resources.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using QUADAVO.Imap.Properties;
using Xunit;

namespace QUADAVO.Imap.Tests {

    public class ResourcesTests {

        public static IEnumerable<object[]> StringNames() =>
            typeof(Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(string)).Select(p => new object[] { p.Name });

        private static string Read(string name) =>
            (string)typeof(Resources).GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        [Theory]
        [MemberData(nameof(StringNames))]
        public void StringResourceIsTheSameInACultureWithoutSatellites(string name) {
            var text = Read(name);
            Assert.False(string.IsNullOrEmpty(text));
            try {
                Resources.Culture = CultureInfo.GetCultureInfo("fr-FR");
                Assert.Equal(text, Read(name));
            } finally {
                // Culture is static state shared by every test, so it is reset even when the
                // assertion fails.
                Resources.Culture = null;
            }
        }

        [Fact]
        public void BinaryResourcesStartWithTheirSignatures() {
            Assert.Equal("GIF8"u8.ToArray(), Resources.GifContent.Take(4));
            Assert.Equal("MThd"u8.ToArray(), Resources.MidiContent.Take(4));
            // A Zip local file header begins with "PK" followed by the bytes 3 and 4.
            Assert.Equal(new byte[] { 0x50, 0x4B, 3, 4 }, Resources.ZipAttachment.Take(4));
        }

        [Fact]
        public void MailsHoldTheValuesExpectedFromThem() {
            // Removing CRLF pairs joins wrapped lines, so Base64 split across lines can match the
            // single-line string that Convert produces.
            static string Unfold(string mail) => mail.Replace("\r\n", "");
            var zipMail = Unfold(Resources.MailWithZipAttachment);
            Assert.Contains(Convert.ToBase64String(Resources.ZipAttachment), zipMail);
            Assert.Contains(Resources.AttachmentName, zipMail);
            var multipart = Unfold(Resources.MailWithMultipleParts);
            Assert.Contains(Convert.ToBase64String(Resources.GifContent), multipart);
            Assert.Contains(Convert.ToBase64String(Resources.MidiContent), multipart);
            var header = Unfold(Resources.MailHeader);
            Assert.Contains(Resources.MailFromAddress, header);
            Assert.Contains(Resources.MailXMimeOLE, header);
            Assert.Contains(Resources.MailSubjectEncoding, header);
        }
    }
}
