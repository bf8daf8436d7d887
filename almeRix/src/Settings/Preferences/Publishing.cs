/*
 * Publishing preferences: flags for how posts are sent, plus a list of Blog entries serialized
 * under Blogs. AddBlog, DeleteBlog and UpdateBlog find entries by comparing decoded titles with
 * ==, which is ordinal and case-sensitive, so "News" and "news" count as different blogs.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace almeRix.Settings.Preferences
{
    [ComVisible(false)]
    public class Publishing
    {
        /// <summary>
        /// Defaults to true; XmlSerializer keeps this initial value when the element is absent from
        /// the file.
        /// </summary>
        [XmlElement("useOutlook")]
        public bool UseOutlook { get; set; } = true;

        private bool usePlugin;
        [XmlElement("usePlugin")]
        public bool UsePlugin { get => usePlugin; set => usePlugin = value; }

        private bool keepHTML = true;
        [XmlElement("keepHTML")]
        public bool KeepHTML { get { return keepHTML; } set { keepHTML = value; } }

        private bool postDraft = true;
        [XmlElement("postDraft")]
        public bool PostDraft { get { return postDraft; } set { postDraft = value; } }

        /// <summary>
        /// Untyped list; the serializer writes each item as a blog element and the methods below
        /// cast items to Blog, so only Blog objects should be added.
        /// </summary>
        [XmlArray("Blogs")]
        [XmlArrayItem("blog", typeof(Blog))]
        public ArrayList Blogs;
        
        public Publishing()
        {
            Blogs = new ArrayList();
        }

        /// <summary>
        /// Rejects a title that already exists by throwing an exception with the localized
        /// BlogAlreadyDefined text; otherwise it appends a new entry at the end.
        /// </summary>
        internal void AddBlog(string title, string usePlugin, string folderEntryID, string folderStoreID)
        {
            bool found = false;

            foreach (Blog blog in Blogs)
            {
                if (blog.Title == title)
                {
                    found = true;
                    break;
                }
            }

            if (found)
            {
                throw new Exception(App.GetResourceString("BlogAlreadyDefined"));
            }
            else
            {
                Blog a = new Blog();
                a.Title = title;
                a.UsePlugin = usePlugin;
                a.FolderEntryID = folderEntryID;
                a.FolderStoreID = folderStoreID;
                Blogs.Add(a);
            
            }
        }

        /// <summary>
        /// Removes entries whose title matches; any failure is rethrown wrapped, with the original
        /// as the inner exception.
        /// </summary>
        internal void DeleteBlog(string title)
        {
            try
            {
                for (int i = 0; i < Blogs.Count; i++)
                {
                    if(((Blog)Blogs[i]).Title == title)
                        Blogs.RemoveAt(i);
                }
            }
            catch(Exception ex)
            {
                throw new Exception("Could not remove blog", ex);
            }
        }

        /// <summary>
        /// Changes only the first entry titled originalName; if none matches, nothing happens and
        /// no error is raised. The new title is not checked against other entries, so renaming "A"
        /// to "B" while "B" exists leaves two entries titled "B".
        /// </summary>
        internal void UpdateBlog(string originalName, string title, string usePlugin, string folderEntryID, string folderStoreID)
        {
            foreach (Blog blog in Blogs)
            {
                if (blog.Title == originalName)
                {
                    blog.Title = title;
                    blog.UsePlugin = usePlugin;
                    blog.FolderStoreID = folderStoreID;
                    blog.FolderEntryID = folderEntryID;
                    break;
                }
            }
        
        }
    }

}
