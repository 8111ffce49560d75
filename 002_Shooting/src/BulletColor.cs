/// <summary>
/// Other names for BulletColorType values.
/// </summary>
public static class BulletColor
{
    public const BulletColorType Purple = BulletColorType.Violet;
}
