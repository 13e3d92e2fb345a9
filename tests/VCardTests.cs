/*
 * Checks vCard rendering: each set field becomes one CRLF-terminated property line between
 * BEGIN:VCARD and END:VCARD, and telephone flags, photos and an empty card get fixed forms.
 */
using System;
using System.Drawing;
using Utility.PIM;
using Xunit;

namespace Infragistics.WebUI.Tests
{
	public class VCardTests
	{
		[Fact]
		public void RendersEveryFieldThatWasSet()
		{
			vCard card = new vCard();
			card.Identification.FirstName = "Jane";
			card.Identification.LastName = "Doe";
			card.Identification.Birthday = new DateTime(1980, 1, 2);
			DeliveryAddress address = new DeliveryAddress(AddressType.WORK, "", "", "1 Main St", "Town", "ST", "USA");
			address.PostalCode = "12345";
			card.DeliveryAddressing.AddAddress(address);
			card.Telecommunications.AddTelephone(new Telephone("+1 555 0100", TelephoneType.WORK | TelephoneType.VOICE));
			card.Telecommunications.AddTelephone(new Telephone("+1 555 0199", TelephoneType.CELL));
			card.Telecommunications.AddEmail(new Email("jane@example.com", EmailType.INTERNET));
			card.Explanitory.AddUrl(new Url("http://example.com", UrlType.WORK));
			card.Geographical.Timezone = "-05:00";

			// Output ends with CRLF, so the last element of the split is "".
			string[] lines = card.Render().Split(new string[] { "\r\n" }, StringSplitOptions.None);

			Assert.Equal("BEGIN:VCARD", lines[0]);
			Assert.Equal("VERSION:2.1", lines[1]);
			Assert.Equal("END:VCARD", lines[lines.Length - 2]);
			Assert.Equal("", lines[lines.Length - 1]);
			Assert.Contains("FN:Jane Doe", lines);
			Assert.Contains("N:Doe;Jane;;;;", lines);
			Assert.Contains("BDAY:19800102", lines);
			// The two empty constructor strings become the first two empty ADR parts; the postal
			// code set afterwards sits before the country.
			Assert.Contains("ADR;WORK:;;1 Main St;Town;ST;12345;USA", lines);
			Assert.Contains("TEL;WORK;VOICE:+1 555 0100", lines);
			Assert.Contains("TEL;CELL:+1 555 0199", lines);
			Assert.Contains("EMAIL;INTERNET:jane@example.com", lines);
			Assert.Contains("URL;WORK:http://example.com", lines);
			Assert.Contains("TZ:-05:00", lines);
		}

		[Fact]
		public void TelephoneFlagsRenderAsSeparateTypes()
		{
			vCard card = new vCard();
			card.Telecommunications.AddTelephone(new Telephone("1", TelephoneType.PREF | TelephoneType.HOME | TelephoneType.FAX));

			// Each set flag becomes its own parameter, in the order PREF, HOME, FAX.
			Assert.Contains("TEL;PREF;HOME;FAX:1\r\n", card.Render());
		}

		[Fact]
		public void PhotoRendersAsOneBase64Line()
		{
			vCard card = new vCard();
			// The image is written as a single unfolded base64 line, and its decoded bytes start
			// with the JPEG start-of-image marker FF D8.
			using (Bitmap photo = new Bitmap(4, 4))
			{
				photo.SetPixel(1, 1, Color.Red);
				card.Identification.Photograph = photo;
				string text = card.Render();

				string line = Array.Find(text.Split(new string[] { "\r\n" }, StringSplitOptions.None), l => l.StartsWith("PHOTO"));
				Assert.StartsWith("PHOTO;ENCODING=BASE64;TYPE=jpg:", line);
				byte[] jpeg = Convert.FromBase64String(line.Substring(line.IndexOf(':') + 1));
				Assert.Equal(0xFF, jpeg[0]);
				Assert.Equal(0xD8, jpeg[1]);
			}
		}

		[Fact]
		public void EmptyCardHasOnlyTheFixedLines()
		{
			// Even an empty card emits FN as a lone space, N with five separators, and empty
			// TITLE, ROLE, ORG and TZ.
			Assert.Equal("BEGIN:VCARD\r\nVERSION:2.1\r\nFN: \r\nN:;;;;;\r\nTITLE:\r\nROLE:\r\nORG:\r\nTZ:\r\nEND:VCARD\r\n", new vCard().Render());
		}
	}
}
