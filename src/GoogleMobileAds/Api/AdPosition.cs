namespace GoogleMobileAds.Api
{
    // The position on the screen where the ad will be displayed.
    public enum AdPosition
    {
        // Positions the ad at the top of the screen and centers it horizontally.
        Top,
        // Positions the ad at the bottom of the screen and centers it horizontally.
        Bottom,
        // Positions the banner ad in the top-left corner of the screen.
        TopLeft,
        // Positions the banner ad in the top-right corner of the screen.
        TopRight,
        // Positions the banner ad in the bottom-left corner of the screen.
        BottomLeft,
        // Positions the banner ad in the bottom-right corner of the screen.
        BottomRight,
    }
}
