// Stand-in for Android.Gms.Ads.AdRequest and its Builder (Google Mobile Ads): what an ad load asks for.
namespace Android.Gms.Ads
{
    public sealed class AdRequest
    {
        AdRequest()
        {
        }

        public sealed class Builder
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
}
