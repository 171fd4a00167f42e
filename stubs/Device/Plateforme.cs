// Stand-in for the phone's platform, written for this project: what Xamarin.Forms asks of a
// platform (main thread, timers, named sizes, screen) and the phone's own services (toasts,
// culture, ads), each printing what a user would see.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ResultatsLotoApp.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Telephone
{
    public class PlateformeServices : IPlatformServices
    {
        public bool IsInvokeRequired { get { return !Telephone.Actuel.EstThreadPrincipal; } }

        /// <summary>
        /// Always Light here, whatever theme is set, where Xamarin.Forms on a real device reports
        /// the system's theme.
        /// </summary>
        public OSAppTheme RequestedTheme { get { return OSAppTheme.Light; } }

        public string RuntimePlatform { get { return Device.Android; } }

        public void BeginInvokeOnMainThread(Action action)
        {
            Telephone.Actuel.Poster(action);
        }

        /// <summary>
        /// Animations are off on this phone: they end at once.
        /// </summary>
        public Ticker CreateTicker()
        {
            return new TickerArrete();
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            return BitConverter.ToString(MD5.HashData(Encoding.UTF8.GetBytes(input))).Replace("-", string.Empty);
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Medium: return 16;
                case NamedSize.Large: return 22;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            return new System.Net.Http.HttpClient().GetStreamAsync(uri, cancellationToken);
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            // Throws on every call, where the Android platform gives the app an isolated storage
            // file.
            throw new NotSupportedException();
        }

        public void OpenUriAction(Uri uri)
        {
            // Only prints the address, where a real device hands the link to the system to open.
            Telephone.Actuel.Afficher("LIEN OUVERT " + uri);
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer minuterie = null;
            minuterie = new Timer(_ => Telephone.Actuel.Poster(() =>
            {
                if (!callback())
                {
                    minuterie.Dispose();
                }
            }), null, interval, interval);
        }

        public void QuitApplication()
        {
        }

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // Every view measures 100 by 40 whatever the constraints, where a renderer measures
            // the native control.
            return new SizeRequest(new Size(100, 40));
        }
    }

    public class TickerArrete : Ticker
    {
        public override bool SystemEnabled { get { return false; } }

        protected override void EnableTimer()
        {
        }

        protected override void DisableTimer()
        {
        }
    }

    public class InfoTelephone : DeviceInfo
    {
        public override Size PixelScreenSize { get { return new Size(1080, 1920); } }

        public override Size ScaledScreenSize { get { return new Size(360, 640); } }

        public override double ScalingFactor { get { return 3; } }
    }

    public class RessourcesSysteme : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }

    public class Message : IMessage
    {
        public void LongAlert(string message)
        {
            Telephone.Actuel.Afficher("TOAST " + message);
        }

        public void ShortAlert(string message)
        {
            Telephone.Actuel.Afficher("TOAST " + message);
        }
    }

    public class Localisation : ILocalize
    {
        private CultureInfo _culture;

        public Localisation(CultureInfo culture)
        {
            SetLocale(culture);
        }

        public CultureInfo GetCurrentCultureInfo()
        {
            return _culture;
        }

        public void SetLocale(CultureInfo ci)
        {
            _culture = ci;
            CultureInfo.DefaultThreadCurrentCulture = ci;
            CultureInfo.DefaultThreadCurrentUICulture = ci;
        }
    }

    /// <summary>
    /// The ads are not rebuilt: each one is printed, and the rewarded video counts as watched.
    /// </summary>
    public class Publicites : IMyAdmobs
    {
        public void ShowPubStatsTiragesPrecedent()
        {
            Telephone.Actuel.Afficher("PUB plein écran (statistiques avant tirage)");
        }

        public Task<bool> ShowPubToGetCredits()
        {
            Telephone.Actuel.Afficher("PUB vidéo récompensée regardée");
            return Task.FromResult(true);
        }
    }
}
