// Stand-ins for the phone: its native message dialog (MobileNativeMessage) and its share sheet
// (Plugin.SocialConnector). Each prints what it would show.
using System;

public class MobileNativeMessage
{
    public MobileNativeMessage(string title, string message)
    {
        Console.WriteLine("[MobileNativeMessage] " + title + " " + message);
    }
}

namespace Plugin
{
    public static class SocialConnector
    {
        public static void Share(string text, string url, string textureUrl = null)
        {
            Console.WriteLine("[SocialConnector] share " + text + " " + url + (textureUrl == null ? "" : " " + textureUrl));
        }
    }
}
