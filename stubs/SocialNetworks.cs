// A plain stand-in for the Android share plug-in: the text and the link go to the share sheet, here
// one tagged line.
using System;

public static class SocialNetworks {
    public static void ShareURL(string text, string url) {
        Console.WriteLine("[share] " + text.Replace("\n", "\\n") + " | " + url);
    }
}
