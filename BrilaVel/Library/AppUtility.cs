/*
 * Static helpers shared across the app: the logged-in seller session and its permission checks,
 * enum description lookup, device features such as connectivity, camera, dialer, browser and
 * sharing, JSON serialization with optional encryption, page navigation, and encrypted storage in
 * device preferences. Session state lives in the static MyUser, MySellerSummery and SettingSummery
 * fields, so every caller sees the same values, and a null MyUser means nobody is logged in.
 * Encrypted text always passes through the single shared Encryptor, so values written by
 * SerializeEncrypt or StoreInDevice are read back through DecryptDeserialize or RestoreFromDevice.
 */
using Acr.UserDialogs;
using BrilaVel.Interface;
using BrilaVel.Model.Products;
using BrilaVel.View;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Product;
using WelbeTra.Dto.Seller;
using WelbeTra.Enum;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;


namespace BrilaVel.Library
{
    public class AppUtility
    {
        /// <summary>
        /// Shared by every encrypt and decrypt helper below, so all stored or serialized secrets
        /// use the same scheme.
        /// </summary>
        public static MyEncryptor Encryptor = new MyEncryptor();
        /// <summary>
        /// Width in device-independent units, found by dividing pixels by density: 1080 px at
        /// density 2.5 gives 432.
        /// </summary>
        public static double Width { get { return (DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density); } }
        public static double WidthPixel { get { return DeviceDisplay.MainDisplayInfo.Width; } }
        public static double Density { get { return DeviceDisplay.MainDisplayInfo.Density; } }


        public static string ImagePathDirectory => System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
        /// <summary>
        /// Unlike Width, this is not read from the display; it holds whatever a caller assigns, and
        /// 0 until then.
        /// </summary>
        public static int Height { get; set; }
        /// <summary>
        /// The logged-in seller session; null means not logged in, which each permission check and
        /// session getter tests first.
        /// </summary>
        public static SellerLoggedInDto MyUser;
        public static SellerSummeryDto MySellerSummery;
        public static SettingSummeryDto SettingSummery;
        /// <summary>
        /// Reads the Permission flag at the index given by the enum value, so Permission must have
        /// an entry for every PermissionUserType checked.
        /// </summary>
        public static bool IsOrderSeller()
        {
            if (MyUser == null) return false;
            return MyUser.Permission[(int)PermissionUserType.OrderSeller];
        }
        /// <summary>
        /// Returns the Description attribute text of the value's field when there is one, else the
        /// value's name, and null when T is not an enum. A value with no single matching field,
        /// such as a combined flags value, has no FieldInfo and falls back to its ToString text.
        /// </summary>
        public static string GetEnumDescription<T>(T enumValue)
           where T : struct, IConvertible
        {
            if (!typeof(T).IsEnum)
                return null;

            var description = enumValue.ToString();
            var fieldInfo = enumValue.GetType().GetField(enumValue.ToString());

            if (fieldInfo != null)
            {
                var attrs = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), true);

                if (attrs.Length > 0)
                    description = ((DescriptionAttribute)attrs[0]).Description;
            }

            return description;
        }
        /// <summary>
        /// Converts the integer to T first; an id with no named member yields its number as text,
        /// so 99 gives "99".
        /// </summary>
        public static string GetEnumDescriptionById<T>(int enumId)
        where T : Enum
        {
            if (!typeof(T).IsEnum)
                return null;
            var value = Enum.ToObject(typeof(T), enumId);
            var description = value.ToString();
            var fieldInfo = value.GetType().GetField(value.ToString());

            if (fieldInfo != null)
            {
                var attrs = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), true);

                if (attrs.Length > 0)
                    description = ((DescriptionAttribute)attrs[0]).Description;
            }

            return description;
        }
        /// <summary>
        /// Lists the description or name of every member in Enum.GetValues order, and throws
        /// ArgumentException when T is not an enum.
        /// </summary>
        public static List<string> GetEnumValuesAndDescriptions<T>()
        {
            if (typeof(T).BaseType != typeof(Enum))
            {
                throw new ArgumentException("T is not System.Enum");
            }

            var enumValList = new List<string>();

            foreach (var val in Enum.GetValues(typeof(T)))
            {
                var descriptionAttributes = ((DescriptionAttribute[])val.GetType().GetField(val.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false));
                enumValList.Add(descriptionAttributes.Length > 0 ? descriptionAttributes[0].Description : val.ToString());
            }

            return enumValList;
        }
        /// <summary>
        /// When offline, shows the no-internet page modally over the main page and then closes the
        /// given page; neither navigation call is awaited.
        /// </summary>
        public static void CheckNetAndPopPage(Page page)
        {
            if (!Tools.IsInternet())
            {
                Application.Current.MainPage.Navigation.PushModalAsync(new NoInternetPage(), true);
                PopPage(page);
            }
        }
        public static void Toast(string title, TimeSpan? time = null)
        {
            GetDialog().Toast(title, time);
        }
        public class Tools
        {
            /// <summary>
            /// True only for full internet access; constrained, local-only or unknown access all
            /// count as offline.
            /// </summary>
            public static bool IsInternet()
            {

                if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            public static async Task<FileResult> CapturePhoto()
            {
                return await MediaPicker.CapturePhotoAsync();
            }
            public static async Task<FileResult> PickPhotoAsync()
            {
                return await MediaPicker.PickPhotoAsync();
            }
            /// <summary>
            /// Each failure shows its own two-second toast instead of throwing; the general
            /// Exception catch comes last so the specific exception types match first.
            /// </summary>
            public static void PlacePhoneCall(string number)
            {
                try
                {
                    PhoneDialer.Open(number);
                }
                catch (ArgumentNullException)
                {
                    GetDialog().Toast("شماره پشتیبانی وجود ندارد", TimeSpan.FromSeconds(2));
                }
                catch (FeatureNotSupportedException)
                {
                    GetDialog().Toast("امکان شماره گیری پشتیبانی نمی شود", TimeSpan.FromSeconds(2));
                }
                catch (Exception)
                {
                    GetDialog().Toast("شماره تماس صحیح نیست", TimeSpan.FromSeconds(2));
                }

            }

            public static async Task OpenBrowser(Uri uri)
            {
                await Browser.OpenAsync(uri);
            }
            /// <summary>
            /// new Uri throws UriFormatException when the string is not an absolute URI.
            /// </summary>
            public static async Task OpenBrowser(string url)
            {
                await Browser.OpenAsync(new Uri(url));
            }
            public static async Task OpenBrowser(Uri uri, BrowserLaunchMode browserLaunchMode)
            {
                await Browser.OpenAsync(uri, browserLaunchMode);
            }
            public static async Task OpenBrowser(Uri uri, BrowserLaunchOptions browserLaunchOptions)
            {
                await Browser.OpenAsync(uri, browserLaunchOptions);
            }
            public static string GetAppVersion() => VersionTracking.CurrentVersion;
            /// <summary>
            /// Convert.ToInt32 throws FormatException when the build string is not numeric.
            /// </summary>
            public static int GetAppBuild() => Convert.ToInt32(VersionTracking.CurrentBuild);
            public static async Task ShareText(string text, string title)
            {
                await Share.RequestAsync(new ShareTextRequest { Text = text, Title = title });
            }
            public static async Task ShareUri(string uri, string title)
            {
                await Share.RequestAsync(new ShareTextRequest { Uri = uri, Title = title });
            }
        }

        public static bool IsProductSeller()
        {
            if (MyUser == null) return false;
            return MyUser.Permission[(int)PermissionUserType.ProductSeller];
        }

        public static bool IsAdviser()
        {
            if (MyUser == null) return false;
            return MyUser.Permission[(int)PermissionUserType.Adviser];
        }
        public static string Encrypt(string val) => Encryptor.Encrypt(val);
        public static string Decrypt(string enVal) => Encryptor.Decrypt(enVal);
        /// <summary>
        /// Casts sender to TIn, so a sender of another type throws; a blank AutomationId gives
        /// null, otherwise Convert.ChangeType turns the id text into TOut.
        /// </summary>
        public static TOut GetAutomationId<TIn, TOut>(object sender) where TIn : Xamarin.Forms.View where TOut : class
        {
            TIn ctrl = (TIn)sender;
            if (string.IsNullOrWhiteSpace(ctrl.AutomationId)) return null;
            return (TOut)Convert.ChangeType(ctrl.AutomationId, typeof(TOut));
        }
        /// <summary>
        /// Returns 0 for a blank or non-numeric AutomationId, so a real id of 0 cannot be told
        /// apart from a missing one.
        /// </summary>
        public static int GetAutomationId<T>(object sender) where T : Xamarin.Forms.View
        {
            T ctrl = (T)sender;
            if (string.IsNullOrWhiteSpace(ctrl.AutomationId)) return 0;
            if (!int.TryParse(ctrl.AutomationId, out var id)) return 0;
            return id;
        }

        /// <summary>
        /// Follows the int version, with Guid.Empty returned for a blank or unparsable id.
        /// </summary>
        public static Guid GetGuidAutomationId<T>(object sender) where T : Xamarin.Forms.View
        {
            T ctrl = (T)sender;
            if (string.IsNullOrWhiteSpace(ctrl.AutomationId)) return Guid.Empty;
            if (!Guid.TryParse(ctrl.AutomationId, out var id)) return Guid.Empty;
            return id;
        }
        /// <summary>
        /// Copies from the stream's current position to its end; the source stream is neither
        /// rewound nor disposed here.
        /// </summary>
        public static string ConvertToBase64(Stream stream)
        {
            byte[] imageAsBytes;
            using (var memoryStream = new MemoryStream())
            {
                stream.CopyTo(memoryStream);
                imageAsBytes = memoryStream.ToArray();
            }
            string base64string = System.Convert.ToBase64String(imageAsBytes);
            return base64string;
        }


        /// <summary>
        /// XElement.Parse needs well-formed XML with one root element, otherwise it throws; Value
        /// joins all descendant text, so "&lt;p&gt;&lt;br/&gt;&lt;/p&gt;" counts as empty.
        /// </summary>
        public static bool HtmlIsEmpty(string htmlContent)
        {
            return string.IsNullOrEmpty(XElement.Parse(htmlContent).Value);
        }
        public static string SerializeEncrypt(object input)
        {
            var json = JsonConvert.SerializeObject(input);
            return Encryptor.Encrypt(json);
        }
        public static string Serialize(object input)
        {
            return JsonConvert.SerializeObject(input);
        }
        /// <summary>
        /// Round-trips through JSON to copy input into a new T with matching property names, such
        /// as a DTO list into a model list.
        /// </summary>
        public static T SerializeDeserialize<T>(object input)
        {
            var json = JsonConvert.SerializeObject(input);
            return JsonConvert.DeserializeObject<T>(json);
        }
        public static T DecryptDeserialize<T>(string input)
        {
            var json = Encryptor.Decrypt(input);
            return JsonConvert.DeserializeObject<T>(json);
        }
        public static T Deserialize<T>(string input)
        {
            return JsonConvert.DeserializeObject<T>(input);
        }
        /// <summary>
        /// True only when this exact page instance is on its own modal stack.
        /// </summary>
        public static bool IsModal(Page page)
        {
            if (page?.Navigation == null) return false;
            return page?.Navigation.ModalStack != null && page.Navigation.ModalStack.Any(p => page == p);
        }

        /// <summary>
        /// Pops from the modal stack or the navigation stack depending on where the page sits; the
        /// pop is not awaited, so it may still be running when this returns.
        /// </summary>
        public static void PopPage(Page page)
        {
            if (page?.Navigation == null) return;
            if (IsModal(page))
                page.Navigation.PopModalAsync();
            else
                page.Navigation.PopAsync();
        }

        /// <summary>
        /// Null when nobody is logged in, so callers must handle a missing authorization.
        /// </summary>
        public static AuthorizeCall GetAuthorizeCall()
        {
            if (!IsUserLogin()) return null;
            return MyUser.AuthorizeCall;
        }

        public static SellerSummeryDto GetActiveSellerSummery()
        {
            if (!IsUserLogin()) return null;
            return MySellerSummery;
        }

        public static IUserDialogs GetDialog()
        {
            return UserDialogs.Instance;
        }
        public static bool IsUserLogin()
        {
            return MyUser != null;
        }
        /// <summary>
        /// Buffers the whole stream, rewinds it when seekable so the caller can read it again, then
        /// hands the bytes to the platform IResizeImage with 1200 by 1200 bounds and returns the
        /// result as base64.
        /// </summary>
        public static async Task<string> ResizeImage(Stream stream)
        {
            byte[] imageAsBytes;
            using (var memoryStream = new MemoryStream())
            {
                stream.CopyTo(memoryStream);
                if (stream.CanSeek) stream.Position = 0;
                imageAsBytes = memoryStream.ToArray();
            }
            var resizer = DependencyService.Get<IResizeImage>();
            var outPutByte = await resizer.ResizeImage(imageAsBytes, 1200, 1200);
            var base64 = System.Convert.ToBase64String(outPutByte);
            return base64;
        }

        #region file
        /// <summary>
        /// Saves the value as encrypted JSON under key in the app preferences, replacing any
        /// earlier value for that key.
        /// </summary>
        public static void StoreInDevice<T>(string key, T value )
        {
           var json= AppUtility.SerializeEncrypt(value);
          Xamarin.Essentials.Preferences.Set(key,json);
        }

        public static void DeleteFromDevice(string key)
        {
            Xamarin.Essentials.Preferences.Remove(key);
        }
        /// <summary>
        /// Returns default(T) when the key is absent; otherwise decrypts and parses the stored
        /// text, so T must match the shape that was stored.
        /// </summary>
        public static T RestoreFromDevice<T>(string key)
        {
            if (!Xamarin.Essentials.Preferences.ContainsKey(key)) return default;
            var json=Xamarin.Essentials.Preferences.Get(key, "");
            return AppUtility.DecryptDeserialize<T>(json);
        }
        #endregion
    }
}
