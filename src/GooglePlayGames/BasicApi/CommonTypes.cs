namespace GooglePlayGames.BasicApi
{
  /// <summary>
  /// Where data is read from.
  /// </summary>
  public enum DataSource
  {
    ReadCacheOrNetwork = 0,
    ReadNetworkOnly = 1,
  }

  /// <summary>
  /// Placement of popups on the screen.
  /// </summary>
  public enum Gravity
  {
    /// <summary>
    /// Values equal Android's Gravity constants.
    /// </summary>
    TOP = 48,
    BOTTOM = 80,
    LEFT = 3,
    RIGHT = 5,
    CENTER_HORIZONTAL = 1,
  }

  /// <summary>
  /// How a video capture is recorded.
  /// </summary>
  public enum VideoCaptureMode
  {
    /// <summary>
    /// Unknown is -1 here. A default 0 means File, or SD for quality, but names no overlay state.
    /// </summary>
    Unknown = -1,
    File = 0,
    Stream = 1,
  }

  /// <summary>
  /// State of the video capture overlay.
  /// </summary>
  public enum VideoCaptureOverlayState
  {
    Unknown = -1,
    Shown = 1,
    Started = 2,
    Stopped = 3,
    Dismissed = 4,
  }

  /// <summary>
  /// Quality level of a video capture.
  /// </summary>
  public enum VideoQualityLevel
  {
    Unknown = -1,
    SD = 0,
    HD = 1,
    XHD = 2,
    FullHD = 3,
  }
}
