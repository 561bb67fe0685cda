/*
 * Unit tests for the CentralServer.Utils helpers, run without a server: OneDayCrypt, TemplateData,
 * XmlUtil, the Serialize extension and Path.GetTempDirectory. The culture test sets CurrentCulture
 * and restores it in finally, because GetSum parses with the current culture.
 */
using System;
using System.IO;
using CentralServer.Utils;
using Xunit;

namespace CentralServer.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void OneDayCryptRoundTripsTheExcerptForTheSameDate()
        {
            var date = new DateTime(2026, 3, 5);
            // Decrypt gives back the first five and last six characters of the input, not all of
            // it. A OneDayCrypt built for another date does not, so the date feeds the transform.
            string crypted = new OneDayCrypt(date).Crypt("ABCDE12345XYZ789");
            Assert.Equal("ABCDEXYZ7538900", crypted);
            Assert.Equal("ABCDEXYZ789", new OneDayCrypt(date).Decrypt(crypted));
            Assert.NotEqual("ABCDEXYZ789", new OneDayCrypt(new DateTime(2026, 12, 24)).Decrypt(crypted));
        }

        [Fact]
        public void OneDayCryptGivesEmptyForShortInput()
        {
            // A null date is accepted. Both a ten-character input to Crypt and a
            // fourteen-character input to Decrypt give an empty string.
            Assert.Equal(string.Empty, new OneDayCrypt(null).Crypt("ABCDEFGHIJ"));
            Assert.Equal(string.Empty, new OneDayCrypt(null).Decrypt("ABCDEFGHIJKLMN"));
        }

        [Fact]
        public void TemplateDataSplitsSectionsAndFillsTheBody()
        {
            // The line before "To" is skipped, and To and Subject end at a blank line. Subject
            // lines are joined by a space and left unfilled. Body runs to the end, blank lines
            // included. Only an exact {{Name}} is replaced, while unknown or spaced names stay as
            // they are. A null property becomes empty, and null data leaves the body as written.
            var lines = new[] { "ignored", "To", "a@x.com", "b@x.com", "", "Subject", "Monthly", "report {{Name}}", "", "Body", "Dear {{Name}}, {{Name}}", "", "{{Missing}} {{ Name }} {{Balance}}" };
            var data = TemplateData.Process(lines, new { Name = "Ana", Balance = (string)null });
            Assert.Equal(new[] { "a@x.com", "b@x.com" }, data.To);
            Assert.Equal("Monthly report {{Name}}", data.Subject);
            Assert.Equal(new[] { "Dear Ana, Ana", "", "{{Missing}} {{ Name }} " }, data.Body);
            Assert.Equal("Dear {{Name}}, {{Name}}", TemplateData.Process(lines, null).Body[0]);
        }

        [Fact]
        public void XmlUtilAnswersValueSumAndCount()
        {
            const string xml = "<r><i>1.5</i><i>2</i><i>3</i><n/></r>";
            Assert.Equal("1.5", XmlUtil.GetValue(xml, "/r/i"));
            // An element with children gives its concatenated text ("1.5" + "2" + "3"). A path
            // with several matches gives the first one.
            Assert.Equal("1.523", XmlUtil.GetValue(xml, "/r"));
            Assert.Equal(string.Empty, XmlUtil.GetValue(xml, "/r/x"));
            Assert.Equal(3, XmlUtil.GetCount(xml, "/r/i"));
            Assert.Equal(0, XmlUtil.GetCount(xml, "/r/x"));
            Assert.Equal(0m, XmlUtil.GetSum(xml, "/r/x"));
            Assert.Equal(3, int.Parse(XmlUtil.GetExpresion(xml, "count(/r/i)")));
            // The empty <n/> element makes GetSum throw, so empty text is parsed, not skipped. A
            // path with no match sums to 0.
            Assert.Throws<FormatException>(() => XmlUtil.GetSum(xml, "/r/n"));
            Assert.ThrowsAny<System.Xml.XmlException>(() => XmlUtil.GetValue("<r>", "/r"));
        }

        [Fact]
        public void XmlUtilSumsWithTheCurrentCulture()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            try
            {
                System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
                Assert.Equal(6.5m, XmlUtil.GetSum("<r><i>1.5</i><i>2</i><i>3</i></r>", "/r/i"));
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        public class Item
        {
            public string Name { get; set; }
        }

        [Fact]
        public void SerializeWritesXmlWithOrWithoutTheDeclaration()
        {
            var item = new Item { Name = "a<b" };
            string full = item.Serialize();
            Assert.StartsWith("<?xml", full);
            Assert.Contains("<Name>a&lt;b</Name>", full);
            // Serialize escapes text and writes no namespace declarations. Passing true leaves out
            // the XML declaration, and a null object throws NullReferenceException.
            Assert.DoesNotContain("xmlns", full);
            string bare = item.Serialize(true);
            Assert.StartsWith("<Item>", bare);
            Assert.Equal("a<b", XmlUtil.GetValue(bare, "/Item/Name"));
            Assert.Throws<NullReferenceException>(() => ((object)null).Serialize());
        }

        [Fact]
        public void GetTempDirectoryCreatesTheFolderUnderTheTempPath()
        {
            string name = CentralServer.Utils.Path.GetTempDirectory();
            string full = System.IO.Path.Combine(System.IO.Path.GetTempPath(), name);
            Assert.True(Directory.Exists(full));
            // The returned name is relative, so callers must combine it with the temp path
            // themselves.
            Assert.False(System.IO.Path.IsPathRooted(name));
            Directory.Delete(full);
        }
    }
}
