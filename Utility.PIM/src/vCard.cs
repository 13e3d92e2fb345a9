using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;

namespace Utility.PIM {
	#region Enumerable Types
	/// <summary>
	/// Render writes the member name as the ADR type, for example "ADR;HOME:". Only one type fits
	/// each address, because this enum is not a set of flags.
	/// </summary>
	public enum AddressType {
		DOM = 0,           //This is a domestic delivery address.
		INTL = 1,          //This is an international delivery address.
		POSTAL = 2,        //Address is a P.O. box mail stop.
		PARCEL = 3,        //Address is for parcel post.
		HOME = 4,          //Address is a residence.
		WORK = 5,          //Address is a place of business or labor.
	}
	/// <summary>
	/// This enum is not a set of flags, so the Replace calls in Render leave the name as it is, for
	/// example "EMAIL;INTERNET:".
	/// </summary>
	public enum EmailType {
		AOL,
		AppleLink,
		ATTMail,
		CIS,
		eWorld,
		INTERNET,
		IBMMail,
		MCIMail,
		POWERSHARE,
		PRODIGY,
		TLX,
		X400,
	}
	public enum PhotographFormatType {
		NONE = 0,
		GIF,
		CGM,
		WMF,
		BMP,
		MET,
		PMB,
		DIB,
		PICT,
		TIFF,
		PS,
		PDF,
		JPEG,
		MPEG,
		MPEG2,
		AVI,
		QTIME,
	}
	/// <summary>
	/// The values are bit flags and can be combined. Telecommunications Render turns ToString's
	/// "WORK, VOICE" into "WORK;VOICE", so WORK|VOICE (10) writes "TEL;WORK;VOICE:". A value of 0
	/// has no member, so ToString gives "0" and the line becomes "TEL;0:".
	/// </summary>
	[FlagsAttribute]
	public enum TelephoneType {
		PREF = 1,           //This is the preferred telephone number.
		WORK = 2,           //The telephone number is for a telephone at the person's place of work or labor.
		HOME = 4,           //The telephone number is for a telephone at the person's place of residence.
		VOICE = 8,          //The telephone number is for a telephone connected to a voice messaging service.
		FAX = 16,           //The telephone number is for a facsimile machine.
		MSG = 32,           //The telephone number is for an answering machine which can take messages.
		CELL = 64,          //The telephone number is for a cellular telephone number.
		PAGER = 128,        //The telephone number is for a pager.
		BBS = 256,          //The telephone number is for a bulletin board service.
		MODEM = 512,        //The telephone number is for a modem connected to a data service.
		CAR = 1024,          //The telephone number is for a car telephone.
		ISDN = 2048,        //The telephone number is for an ISDN service.
		VIDEO = 4096,       //A video phone.
	}
	public enum UrlType {
		HOME = 0,
		WORK = 1,
	}
	#endregion




	public class vCard {
		#region Subclass: IdentificationClass
		/// <summary>
		/// Holds the FN, N, BDAY and PHOTO lines of the card.
		/// </summary>
		public class IdentificationClass {
			/// <summary>
			/// The N components in vCard order: 0 last, 1 first, 2 middle, 3 prefix, 4 suffix.
			/// Render walks the array in index order, so the indexes in the properties below must
			/// keep this order.
			/// </summary>
			private string[] strName = new string[5];
			private string strFormatedName = null;
			private DateTime dtBirthday = DateTime.MinValue;
			private Image imgPhoto = null;
			private PhotographFormatType pftPhotoFormat = PhotographFormatType.NONE;

			public string LastName {
				get { return strName[0]; }
				set { strName[0] = value; }
			}
			public string FirstName {
				get { return strName[1]; }
				set { strName[1] = value; }
			}
			public string MiddleName {
				get { return strName[2]; }
				set { strName[2] = value; }
			}
			public string NamePrefix {
				get { return strName[3]; }
				set { strName[3] = value; }
			}
			public string NameSuffix {
				get { return strName[4]; }
				set { strName[4] = value; }
			}

			public Image Photograph {
				get { return imgPhoto; }
				set { imgPhoto = value; }
			}
			public PhotographFormatType PhotographFormat {
				get { return pftPhotoFormat; }
				set { pftPhotoFormat = value; }
			}
			public DateTime Birthday {
				get { return dtBirthday; }
				set { dtBirthday = value; }
			}

			internal string Render() {
				StringBuilder sb = new StringBuilder();

				if (strFormatedName != null) {
					sb.AppendFormat("FN:{0}\r\n", strFormatedName);
				}
				else {
					// Built as "first last", separated by one space. A null part is written as
					// empty, so with only a last name set the line is "FN: " followed by the last
					// name.
					sb.AppendFormat("FN:{0} {1}\r\n", strName[1], strName[0]);
				}

				sb.Append("N:");
				// Every component is followed by ';', including the last, and null components are
				// written empty. With only the last and first names set, the line is "N:L;F;;;;".
				foreach (string str in strName) {
					sb.AppendFormat("{0};", str);
				}
				sb.Append("\r\n");

				// MinValue stands for "no birthday", so a birthday of 0001-01-01 is never written.
				// The format gives 8 digits, for example 19700131.
				if (dtBirthday != DateTime.MinValue) {
					sb.AppendFormat("BDAY:{0}\r\n", dtBirthday.ToString("yyyyMMdd"));
				}

				if (imgPhoto != null) {
					byte[] bytes;

					// The photo is always encoded again as JPEG, whatever its source format, so
					// TYPE=jpg is always true. The base64 text goes on one line with no folding.
					using (MemoryStream ms = new MemoryStream()) {
						imgPhoto.Save(ms, ImageFormat.Jpeg);
						bytes = ms.ToArray();
					}
					sb.AppendFormat("PHOTO;ENCODING=BASE64;TYPE=jpg:{0}", Convert.ToBase64String(bytes));
					sb.Append("\r\n");
				}

				return sb.ToString();
			}
			private byte[] MakeJpegByteArray(System.Drawing.Image imgOrigional,
				long quality) {
				try {

					//Get a memory stream to store our image.
					using (MemoryStream YourImageStream = new MemoryStream(10000)) {

						//Get encoder.
						ImageCodecInfo[] CodecInfo;
						CodecInfo = ImageCodecInfo.GetImageEncoders();

						//Initialize encoding parameter object with one parameter.
						using (EncoderParameters EncodeParms = new EncoderParameters(1)) {

							//Specify the parameter and the value for that parameter.
							using (EncoderParameter EncodeParam = EncodeParms.Param[0] = new
								EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality)) {


								//Find the correct encoder and save to our image stream.
								foreach (ImageCodecInfo Codec in CodecInfo) {
									if (Codec.MimeType == "image/jpeg") {
										imgOrigional.Save(YourImageStream, Codec, EncodeParms);
										return YourImageStream.ToArray();
									}
								}
							}
						}
					}

					//We've gone through every Encoder and did not find the jpeg encoder!
					throw new Exception("Suitable JPEG encoder format not found.");

				} catch (Exception ee) {
					throw new Exception("Error creating JPEG image.", ee);
				}
			}
		}
		#endregion

		#region Subclass: DeliveryAddressingClass
		/// <summary>
		/// Writes one ADR line per address, in the order they were added. With no addresses it
		/// writes nothing.
		/// </summary>
		public class DeliveryAddressingClass {
			private ArrayList alAddress = new ArrayList();

			public void AddAddress(DeliveryAddress Address) {
				alAddress.Add(Address);
			}

			internal string Render() {
				StringBuilder sb = new StringBuilder();

				foreach (DeliveryAddress da in alAddress) {
					// Components go in this order: PO box; extended; street; locality; region;
					// postal code; country. A null field joins as empty, so "ADR;HOME:;;1 Main
					// St;Town;;12345;Land" has no PO box, no extended address and no region.
					sb.Append("ADR;" + da.AddressType.ToString() + ":");
					sb.Append(da.PostOfficeAddress + ";");
					sb.Append(da.ExtendedAddress + ";");
					sb.Append(da.StreetAddress + ";");
					sb.Append(da.Locality + ";");
					sb.Append(da.Region + ";");
					sb.Append(da.PostalCode + ";");
					sb.Append(da.Country + "\r\n");
				}

				return sb.ToString();
			}
		}
		#endregion

		#region Subclass: TelecommunicationsClass
		/// <summary>
		/// Writes all TEL lines first and then all EMAIL lines, each group in the order it was
		/// added.
		/// </summary>
		public class TelecommunicationsClass {
			private ArrayList alTelephones = new ArrayList();
			private ArrayList alEmails = new ArrayList();

			public void AddTelephone(Telephone Telephone) {
				alTelephones.Add(Telephone);
			}
			public void AddEmail(Email Email) {
				alEmails.Add(Email);
			}
			
			internal string Render() {
				StringBuilder sb = new StringBuilder();

				foreach (Telephone te in alTelephones) {
					sb.AppendFormat("TEL;{0}:", te.TelephoneType.ToString().Replace(",", ";").Replace(" ", ""));
					sb.Append(te.PhoneNumber + "\r\n");
				}

				foreach (Email em in alEmails) {
					sb.AppendFormat("EMAIL;{0}:", em.Type.ToString().Replace(",", ";").Replace(" ", ""));
					sb.Append(em.Address + "\r\n");
				}

				return sb.ToString();
			}
		}
		#endregion

		#region Subclass: OrganizationalClass
		/// <summary>
		/// Each getter turns a null field into "", but Render reads the fields directly. The
		/// setters call Trim, so setting null throws NullReferenceException.
		/// </summary>
		public class OrganizationalClass {
			private string strTitle = null;
			public string Title {
				get {
					if (strTitle == null) {
						strTitle = "";
					}
					return strTitle;
				}
				set {
					strTitle = value.Trim();
				}
			}

			private string strRole = null;
			public string Role {
				get {
					if (strRole == null) {
						strRole = "";
					}
					return strRole;
				}
				set {
					strRole = value.Trim();
				}
			}

			private string strOrginazation = null;
			public string Orginazation {
				get {
					if (strOrginazation == null) {
						strOrginazation = "";
					}
					return strOrginazation;
				}
				set {
					strOrginazation = value.Trim();
				}
			}

			public string Render() {
				StringBuilder sb = new StringBuilder();

				// A null field joins as empty, so all three lines are always written, for example
				// "TITLE:\r\n" when no title was set.
				sb.Append("TITLE:" + strTitle + "\r\n");
				sb.Append("ROLE:" + strRole + "\r\n");
				sb.Append("ORG:" + strOrginazation + "\r\n");
				return sb.ToString();
			}
		}
		#endregion

		#region Subclass: GeographicalClass
		/// <summary>
		/// TZ is always written, as "TZ:\r\n" when no timezone was set. Setting null throws in
		/// Trim.
		/// </summary>
		public class GeographicalClass {
			private string strTimezone = null;
			public string Timezone {
				get {
					if (strTimezone == null) {
						strTimezone = "";
					}
					return strTimezone;
				}
				set {
					strTimezone = value.Trim();
				}
			}

			public string Render() {
				StringBuilder sb = new StringBuilder();

				sb.Append("TZ:" + strTimezone + "\r\n");
				return sb.ToString();
			}
		}
		#endregion

		#region Subclass: ExplanitoryClass
		/// <summary>
		/// Writes one URL line per entry, in the order added. UrlType is not a set of flags, so the
		/// Replace calls change nothing.
		/// </summary>
		public class ExplanitoryClass {
			private ArrayList alUrl = new ArrayList();

			public void AddUrl(Url Url) {
				alUrl.Add(Url);
			}

			internal string Render() {
				StringBuilder sb = new StringBuilder();

				foreach (Url u in alUrl) {
					sb.AppendFormat("URL;{0}:", u.Type.ToString().Replace(",", ";").Replace(" ", ""));
					sb.Append(u.Address + "\r\n");
				}

				return sb.ToString();
			}
		}
		#endregion

		/// <summary>
		/// Each part starts as an empty instance. If a setter below replaces one with null, Render
		/// throws NullReferenceException when it reaches that part.
		/// </summary>
		private IdentificationClass id = new IdentificationClass();
		private DeliveryAddressingClass da = new DeliveryAddressingClass();
		private TelecommunicationsClass tc = new TelecommunicationsClass();
		private OrganizationalClass oc = new OrganizationalClass();
		private GeographicalClass gc = new GeographicalClass();
		private ExplanitoryClass ec = new ExplanitoryClass();



		/// <summary>
		/// This contains the fn,n,bday,photo
		/// </summary>
		public IdentificationClass Identification {
			get { return id; }
			set { id = value; }
		}
		/// <summary>
		/// This contains the adr
		/// </summary>
		public DeliveryAddressingClass DeliveryAddressing {
			get { return da; }
			set { da = value; }
		}
		/// <summary>
		/// This contains the tel,email
		/// </summary>
		public TelecommunicationsClass Telecommunications {
			get { return tc; }
			set { tc = value; }
		}
		public OrganizationalClass Organizational {
			get { return oc; }
			set { oc = value; }
		}
		public GeographicalClass Geographical {
			get { return gc; }
			set { gc = value; }
		}
		public ExplanitoryClass Explanitory {
			get { return ec; }
			set { ec = value; }
		}

		/// <summary>
		/// The card always gets BEGIN, then VERSION 2.1, then the sections in this fixed order, and
		/// ends with END. Every line ends in CRLF.
		/// </summary>
		public string Render() {
			StringBuilder sb = new StringBuilder();

			sb.Append("BEGIN:VCARD\r\n");
			sb.Append("VERSION:2.1\r\n");
			sb.Append(id.Render());
			sb.Append(da.Render());
			sb.Append(tc.Render());
			sb.Append(oc.Render());
			sb.Append(gc.Render());
			sb.Append(ec.Render());
			sb.Append("END:VCARD\r\n");
			return sb.ToString();
		}
	}

	#region Additional Required Classes
	/// <summary>
	/// DeliveryAddress is basicly an adr tag in the vCard and is 
	/// added to the Delivery Addressing class, so that multiple addresses can be used.
	/// </summary>
	/// 
	public class DeliveryAddress {
		private string strPostOfficeAddress;
		private string strExtendedAddress;
		private string strStreetAddress;
		private string strLocality;
		private string strRegion;
		private string strPostalCode;
		private string strCountry;
		private AddressType enumAddressType;

		public DeliveryAddress() {
		}

		/// <summary>
		/// PostalCode is not a parameter here, so it stays null, and is written empty, unless it is
		/// set on its own.
		/// </summary>
		public DeliveryAddress(AddressType AddressType, string PostOfficeAddress, string ExtendedAddress, string StreetAddress, string Locality, string Region, string Country) {
			this.AddressType = AddressType;
			this.PostOfficeAddress = PostOfficeAddress;
			this.ExtendedAddress = ExtendedAddress;
			this.StreetAddress = StreetAddress;
			this.Locality = Locality;
			this.Region = Region;
			this.Country = Country;
		}

		public AddressType AddressType {
			get { return enumAddressType; }
			set { enumAddressType = value; }
		}
		public string PostOfficeAddress {
			get { return strPostOfficeAddress; }
			set { strPostOfficeAddress = value; }
		}
		public string ExtendedAddress {
			get { return strExtendedAddress; }
			set { strExtendedAddress = value; }
		}
		public string StreetAddress {
			get { return strStreetAddress; }
			set { strStreetAddress = value; }
		}
		public string Locality {
			get { return strLocality; }
			set { strLocality = value; }
		}
		public string Region {
			get { return strRegion; }
			set { strRegion = value; }
		}
		public string PostalCode {
			get { return strPostalCode; }
			set { strPostalCode = value; }
		}
		public string Country {
			get { return strCountry; }
			set { strCountry = value; }
		}
	}

	/// <summary>
	/// Telephone is also specifically a tag (tel) in the vCard and is added 
	/// to the Telecommunications class so that multiple entries can be made.
	/// </summary>
	public class Telephone {
		private string strPhoneNumber;
		private TelephoneType enumType;


		public TelephoneType TelephoneType {
			get { return enumType; }
			set { enumType = value; }
		}

		public Telephone() {
			;
		}

		public Telephone(string PhoneNumber, TelephoneType TelephoneType) {
			this.PhoneNumber = PhoneNumber;
			this.TelephoneType = TelephoneType;
		}

		public string PhoneNumber {
			get { return strPhoneNumber; }
			set { strPhoneNumber = value; }
		}
	}

	/// <summary>
	/// EMail represents the email tag in the vCard and is added to the
	/// Telecommunications class for outputting.
	/// </summary>
	public class Email {
		private string strAddress;
		private EmailType enumEmailType;

		public Email() {
			;
		}

		public Email(string Address, EmailType EmailType) {
			this.Address = Address;
			this.Type = EmailType;
		}

		public EmailType Type {
			get { return enumEmailType; }
			set { enumEmailType = value; }
		}

		public string Address {
			get { return strAddress; }
			// Trim makes a null address throw NullReferenceException, through the constructor as
			// well.
			set { strAddress = value.Trim(); }
		}
	}

	public class Url {
		private string strAddress;
		private UrlType enumUrlType;

		public Url() {
			;
		}

		public Url(string Address, UrlType UrlType) {
			this.Address = Address;
			this.Type = UrlType;
		}

		public UrlType Type {
			get { return enumUrlType; }
			set { enumUrlType = value; }
		}

		public string Address {
			get { return strAddress; }
			// Trim makes a null address throw NullReferenceException, through the constructor as
			// well.
			set { strAddress = value.Trim(); }
		}
	}
	#endregion


}
