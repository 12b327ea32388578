/*
 * Describes a sprite asset by category, skin pack identifier and asset name; the container's skin
 * fills it in.
 */
namespace NAssetsDatabase
{
    /// <summary>
    /// 资源类别
    /// </summary>
    public enum Category
    {
        UISkin,
    }

    /// <summary>
    /// 精灵资源
    /// </summary>
    public class AssetSprite
    {
        public Category Category { get; set; }

        public string PackIdentifier { get; set; }

        public string Asset { get; set; }
    }
}
