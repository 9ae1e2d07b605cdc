// Stand-in for the ad plug-in's AdRequest and AdSize: only the members GameController calls.
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A request for an ad. The stand-in ad network serves every request alike.
    /// </summary>
    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    /// <summary>
    /// The size of a banner ad, in density-independent pixels.
    /// </summary>
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        public int Width { get; }
        public int Height { get; }

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }
}
