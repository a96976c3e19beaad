namespace JaltevanLibrary2.Configuration.System;

/// <summary>
/// One media file written for each game: what it is, where it goes and how it is resized.
/// </summary>
public class Media
{
    /// <summary>
    /// Values 0 to 8 are the indexes of the media-type rolling button's items; the ones before
    /// Video are images.
    /// </summary>
    public enum MediaType
    {
        Image = 0,
        InternalMix = 1,
        UserMix = 2,
        Video = 3,
        NormalizedVideo = 4,
        Manual = 5,
        Tips = 6,
        Pad2Key = 7,
        Map = 8,
        TheGamesDBScreenshot = 9,
    }

    /// <summary>
    /// Values 0 to 16 are the game pictures offered by the image rolling button, in its order.
    /// </summary>
    public enum ImageType
    {
        Screenshot = 0,
        TitleScreen = 1,
        FanArt = 2,
        Box2D = 3,
        Box2DSide = 4,
        Box2DBack = 5,
        Box3D = 6,
        BoxTexture = 7,
        Support = 8,
        SupportTexture = 9,
        Wheel = 10,
        CarbonWheel = 11,
        SteelWheel = 12,
        SteamGrid = 13,
        ScreenMarquee = 14,
        SmallScreenMarquee = 15,
        Marquee = 16,
        WHEEL_HD = 17,
        BOX_SCAN_INT = 18,
        MIX_V1_INT = 19,
        SystemBackgroundRecalbox,
        SystemBackgroundRecalbox2,
        SystemBezel43,
        SystemBezel169,
        SystemBezel1610,
        SystemWheel,
        SystemCarbonWheel,
        SystemSteelWheel,
        SystemBlackWhiteLogo,
        SystemIcon,
        SystemMiniIcon,
        SystemPhoto,
        SystemPicture,
        SystemController,
        SystemScreenMarquee,
        SystemWallpaper,
        SystemBox2D,
        SystemBox3D,
        SystemSupport,
        SystemSupportTexture,
        SystemBoxTexture,
        SystemFanArt,
        SystemBackground,
        LoadingScreen,
        HelpImage,
        MarkIcon,
        MarkBlackWhiteLogo,
        MarkWheel,
        MarkWheelCarbon,
        MarkWheelSteel,
        MarkSteamGrid,
        MarkScreenMarquee,
        MarkSmallScreenMarquee,
        MarkMarquee,
        MarkMiniIcon,
        MarkPicture,
        MarkController,
        MarkScreenMarqueeSystem,
        MarkWallpaper,
        FlyerFront,
    }

    /// <summary>
    /// The built-in mixes; the values are the indexes of the mix rolling button's items.
    /// </summary>
    public enum InternaMixType
    {
        MixV1 = 0,
        MixV2 = 1,
    }

    public MediaType Type { get; set; }
    public ImageType Image { get; set; }
    public InternaMixType InternalMix { get; set; }
    public string LocalMixFile { get; set; } = "";
    public string OutputFolder { get; set; } = "";
    public bool EmptyOutputFolder { get; set; }
    public bool LinkToNode { get; set; }
    public bool Optimize { get; set; }
    public bool KeepRatio { get; set; } = true;
    public bool ResizeWidth { get; set; }
    public int ResizeWidthValue { get; set; }
    public bool ResizeHeight { get; set; }
    public int ResizeHeightValue { get; set; }

    internal Media Clone() => (Media)MemberwiseClone();
}
