// Stand-in for the Prime31 Google In-App Billing plug-in (GooglePurchase, GoogleSkuInfo), not the real plug-in.
namespace Prime31
{
	/// <summary>A bought product; only its id is kept.</summary>
	public class GooglePurchase
	{
		public string productId { get; set; }
	}

	/// <summary>A product's store listing; nothing of it is read.</summary>
	public class GoogleSkuInfo
	{
	}
}
