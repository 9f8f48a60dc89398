/*
 * Lists native ad kinds; a custom template is the only one.
 */
namespace GoogleMobileAds.Api {
  public enum NativeAdType {
    CustomTemplate
  }
}
