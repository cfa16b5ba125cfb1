namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// ICustomNativeTemplatedClient.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        // Gets the TemplateId for the native template.
        string GetTemplateId();

        // Gets the image byte array associated with the given key.
        byte[] GetImageByteArray(string key);

        // Gets a list of all the asset names in the creative.
        List<string> GetAvailableAssetNames();

        // Gets a string asset by its key.
        string GetText(string key);

        // Performs a click.
        void PerformClick(string assetName);

        // Records an impression.
        void RecordImpression();
    }
}
