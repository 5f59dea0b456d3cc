namespace Api
{
    /// <summary>
    /// The title's aspect ratio, as the number the host writes in the settings file.
    /// </summary>
    public enum AspectRatioEnum
    {
    }
}
