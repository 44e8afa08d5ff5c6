namespace GoogleMobileAds.Api
{
    // Specifies where to place ad on the page.
    public enum AdPosition
    {
        // Places ad at top of screen.
        Top,
        // Places ad at bottom of screen.
        Bottom,
        // Places ad at top left of screen.
        TopLeft,
        // Places ad at top right of screen.
        TopRight,
        // Places ad at bottom left of screen.
        BottomLeft,
        // Places ad at bottom right of screen.
        BottomRight
    }
}
