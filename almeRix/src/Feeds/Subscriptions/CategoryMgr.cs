using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;

namespace almeRix.Feeds.Subscriptions
{
	/// <summary>
	/// The list of category names the user has made, stored in categories.xml in the application
	/// folder. A category is also the name of the category folder of its feeds.
	/// </summary>
	internal class CategoryMgr
	{
		internal ArrayList Categories = new ArrayList();

		private string filePath()
		{
			return App.Settings.AppFolderPath + "categories.xml";
		}

		internal void Load()
		{
			if (!File.Exists(filePath()))
				return;
			using (StreamReader reader = new StreamReader(filePath()))
			{
				this.Categories = new ArrayList((string[])new XmlSerializer(typeof(string[])).Deserialize(reader));
			}
		}

		/// <summary>
		/// False when the name is stored already.
		/// </summary>
		internal bool Insert(string name)
		{
			if (this.Categories.Contains(name))
				return false;
			this.Categories.Add(name);
			return true;
		}

		internal void Save()
		{
			App.CreateAppFolder();
			using (StreamWriter writer = File.CreateText(filePath()))
			{
				new XmlSerializer(typeof(string[])).Serialize(writer, this.Categories.ToArray(typeof(string)));
			}
		}
	}

	/// <summary>
	/// A category and the Outlook folder its feeds go to, while feeds are subscribed in one go.
	/// </summary>
	internal class Category
	{
		internal string Name;
		internal string MapToFolderEntryID;
		internal string MapToFolderStoreID;
	}

	/// <summary>
	/// An Outlook folder waiting in one of SubscriptionMgr's queues.
	/// </summary>
	internal class OutlookFolder
	{
	}
}
