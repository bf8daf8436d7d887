using System;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace almeRix.Tests
{
    /// <summary>
    /// Posts of the started add-in's blog folder ("Test Blog", see OutlookStart), published through the stand-in
    /// plug-in, which appends each item it is handed to its posts file.
    /// </summary>
    [Collection("Outlook start")]
    public class PublishingTests
    {
        [Fact]
        public void PublishAllPostsEachUnpublishedPostOnce()
        {
            OutlookStart.Start();
            App.Frogger = 0; // the trial state a licensed start leaves
            App.Settings.Publishing.PostDraft = true;
            string subject = AddPost();

            OutlookStart.Button("PublishAll").Execute();
            Assert.Equal(1, Posted(subject));
            OutlookStart.Button("PublishAll").Execute();
            Assert.Equal(1, Posted(subject));
        }

        [Theory]
        [InlineData(false, 1)]
        [InlineData(true, 0)]
        public void APostAddedToTheBlogFolderIsPostedUnlessPostDraft(bool postDraft, int posted)
        {
            OutlookStart.Start();
            App.Settings.Publishing.PostDraft = postDraft;

            string subject = AddPost();
            Assert.Equal(posted, Posted(subject));
        }

        [Fact]
        public void AnItemMovedIntoTheBlogFolderIsPosted()
        {
            OutlookStart.Start();
            App.Frogger = 0;
            App.Settings.Publishing.PostDraft = false;
            string subject = AddPost(App.OutlookProcess.WorkFolder);

            PostItem item = (PostItem)App.OutlookProcess.WorkFolder.Items.Find("[Subject] = '" + subject + "'");
            item.Move(BlogFolder());
            Assert.Equal(1, Posted(subject));
            // it had no Published flag, which posting it adds
            OutlookStart.Button("PublishAll").Execute();
            Assert.Equal(1, Posted(subject));
        }

        private static MAPIFolder BlogFolder()
        {
            Settings.Blog blog = (Settings.Blog)App.Settings.Publishing.Blogs[0];
            return App.OutlookProcess.GetFeedFolderByID(blog.FolderEntryID, blog.FolderStoreID);
        }

        /// <summary>Posts a new item in the folder (the blog's when none is given), as the user does; returns its subject.</summary>
        private static string AddPost(MAPIFolder folder = null)
        {
            PostItem post = (PostItem)(folder ?? BlogFolder()).Items.Add(OlItemType.olPostItem);
            post.Subject = "Post " + Guid.NewGuid().ToString("N");
            post.HTMLBody = "<html><body><p>Read <a href=\"http://127.0.0.1/post\">this</a>.</p></body></html>";
            post.Post();
            return post.Subject;
        }

        private static int Posted(string subject)
        {
            string posts = BlogPlugin.FileBlog.PostsFile;
            return File.Exists(posts) ? Regex.Matches(File.ReadAllText(posts), "<title>" + subject + "</title>").Count : 0;
        }
    }
}
