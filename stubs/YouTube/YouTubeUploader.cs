// Stand-in for YouTube's upload service, a server that can't be reached here. It takes what the
// service would take, refuses what it would refuse, and keeps each upload with its details in a
// folder of its own under %LocalAppData%\YouTubeUploads\, answering where that folder is.
using System;
using System.Globalization;
using System.IO;

namespace YouTube
{
    public static class YouTubeUploader
    {
        public static string Upload(string account, string password, string file, string title, string tags, bool isPrivate)
        {
            if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password))
            {
                throw new ArgumentException("The YouTube account and its password are needed.");
            }
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                throw new FileNotFoundException("There is no video to upload.", file);
            }

            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "YouTubeUploads", DateTime.Now.ToString("yyyyMMdd-HHmmss-fff", CultureInfo.InvariantCulture));
            Directory.CreateDirectory(folder);
            File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            File.WriteAllLines(Path.Combine(folder, "details.txt"), new[]
            {
                "Account: " + account,
                "Title: " + title,
                "Tags: " + tags,
                "Privacy: " + (isPrivate ? "private" : "public")
            });
            return folder;
        }
    }
}
