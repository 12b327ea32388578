namespace ContainerControl
{
    /// <summary>
    /// 容器皮肤定义
    /// </summary>
    public class ContainerSkinDefine
    {
        /// <summary>
        /// 图片属性名
        /// </summary>
        public string ImageSource { get; } = nameof(ImageControl.ImageControl.Sprite);

        /// <summary>
        /// 图片资源名
        /// </summary>
        public string AssetName { get; } = "Container";
    }
}
