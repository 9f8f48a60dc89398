namespace GoogleMobileAds.Api {
  /// <summary>
  /// Members take the implicit values 0, 1 and 2, so Unknown is the default.
  /// </summary>
  public enum Gender {

    /// <summary>
    /// This value represents an unknown gender.
    /// </summary>
    Unknown,

    /// <summary>
    /// This value represents a male gender.
    /// </summary>
    Male,

    /// <summary>
    /// This value represents a female gender.
    /// </summary>
    Female
  }
}
