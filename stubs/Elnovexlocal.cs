// Stand-in for the store's record of the ads-removal purchase. It answers unpaid; nothing in the
// game, the example or the stand-ins sets it: only a test's own call can, through the internal setter.
public static class Elnovexlocal
{
    public static bool Ads_purchase { get; internal set; }
}
