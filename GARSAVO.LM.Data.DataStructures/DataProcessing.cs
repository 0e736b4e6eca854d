/*
 * Static helpers that turn cached grade, publisher and format tables into lookup dictionaries and
 * normalize values read from resource data. The three dictionaries are shared static state, filled
 * lazily by their properties on first use and refilled only while they are empty. The filter
 * methods check IDs against them: unknown grade IDs become "0" and unknown publisher IDs are
 * dropped. Format strings are cut to their first listed entry by GetDistinctFormat before they are
 * coded. Other helpers sort rows by _SN, trim lists, judge intro text, flatten a tree and look up
 * catalog aliases, and Publisher resolves an ID to a name through the publisher cache, falling
 * back to 未知.
 */
namespace GARSAVO.LM.Data.DataStructures
{
  using System;
  using System.Collections.Generic;

  using System.Data;
  using System.Windows.Forms;
  
  using GARSAVO.LM.Utilities;

  using GARSAVO.LM.Models;
  using GARSAVO.LM.SysEnvironments.LMSys;
  using GARSAVO.LM.LocalDataProviders.Caches;
  using GARSAVO.LM.LocalDataProviders.Access;

  using GARSAVO.LM.Utilities.Helpers;
  using GARSAVO.LM.Data.DataStructures.DownloadAssistant;
  using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1;
  using System.Data.Sql;

  public class DataProcessing
  {
    /// <summary>
    /// Maps a normalized format name to its numeric code, and is read only through FormatDictionary
    /// so that it loads first.
    /// </summary>
    private static Dictionary<string,int> formatDictionary = new Dictionary<string,int>();
    /// <summary>
    /// Used as a set of valid grade IDs, so every value is null; publishDictionary works the same
    /// way for publisher IDs.
    /// </summary>
    private static Dictionary<string,string> gradeDictionary = new Dictionary<string,string>();
    private static Dictionary<string,string> publishDictionary = new Dictionary<string,string>();
    private static DataTable myCatalogCache = null;
    private static DataTable myResourceCache = null;

    public static DataTable MyCatalogCache
    {
      get
      {
        if(myCatalogCache == null)
        {
          // DataTable.Clone copies columns and constraints but no rows, so this table starts empty
          // with the catalog cache's schema; MyResourceCache is built the same way.
          myCatalogCache = LocalCache.CatalogCache.Clone();
        }
        return myCatalogCache;
      }
    }

    public static DataTable MyResourceCache
    {
      get
      {
        if(myResourceCache == null)
        {
          myResourceCache = LocalCache.ResourceCache.Clone();
        }
        return myResourceCache;
      }
    }

    public static Dictionary<string,int> FormatDictionary 
    {
      get
      {
        // An empty dictionary is rebuilt on every access, so if the source yields no rows the
        // lookup runs again each time.
        if(formatDictionary.Count <= 0)
        {
          SetFormatDictionary();
        }
        return formatDictionary;
      }
    }

    public static Dictionary<string, string> GradeDictionary
    {
      get
      {
        if(gradeDictionary.Count <= 0)
        {
          SetGradeDictionary();
        }
        return gradeDictionary;
      }
    }

    public static Dictionary<string,string> PublishDictionary
    {
      get
      {
        if(publishDictionary.Count <= 0)
        {
          SetpublishDictionary();
        }
        return publishDictionary;
      }
    }

    public static DataRowCollection SorGSPDataTable(DataTable dataTable)
    {
      DataView view = dataTable.DefaultView;
      // The sort is set on the table's shared DefaultView, so it stays in effect for other code
      // that uses that view, and the table must have an _SN column.
      view.Sort = "_SN ASC";
      // ToTable copies the rows in view order, so the returned rows belong to a new table and
      // edits to them do not reach dataTable.
      return view.ToTable().Rows;
    }

		private static void SetFormatDictionary()
		{
			//获取格式文字对照表
			DataTable dataTable = AccessDataProvider.GetFormat();
			formatDictionary.Clear();
			if(dataTable != null && dataTable.Rows.Count > 0)
			{
				int allrowCount = dataTable.Rows.Count;
				// Video formats all map to 1; other formats get 2, 3, 4 and so on by first
				// appearance, and unknown formats get 0 in GetFormatCode.
				int exCount = 1;
				for(int i = 0; i < allrowCount; ++i)
				{
					// Only the first column is read, and a combined entry such as "PDF,word" is
					// keyed as "PDF".
					string format = DataProcessing.GetDistinctFormat(dataTable.Rows[i][0].ToString());
					if(!formatDictionary.ContainsKey(format))
					{
						// Example: rows "视频A", "PDF", "word", "PDF,Excel" give 视频A=1, PDF=2 and
						// word=3, and the repeated PDF is skipped.
						if(format.Contains("视频"))
							formatDictionary.Add(format, 1);
						else
							formatDictionary.Add(format,++exCount);

					}
				}
			}
		}

		/// <summary>
		///  初始化年级词典
		/// </summary>
		private static void SetGradeDictionary()
		{			
			int allRowCount = LocalCache.GradeCache.Rows.Count;
			gradeDictionary.Clear();
			for(int i = 0; i < allRowCount; ++i)
			{
				// Duplicate IDs are skipped, since Dictionary.Add would throw on a repeated key.
				string id = CustomConvert.ToString(LocalCache.GradeCache.Rows[i]["_ID"]);
				if(!gradeDictionary.ContainsKey(id))
					gradeDictionary.Add(id, null);
			}
			//添加“0”，避免错误数据
			if(!gradeDictionary.ContainsKey("0"))
				gradeDictionary.Add("0",null);

		}

		/// <summary>
		/// 初始化出版社词典
		/// </summary>
		private static void SetpublishDictionary()
		{			
			int allRowCount = LocalCache.PublisherCache.Rows.Count;
			publishDictionary.Clear();
			for(int i = 0; i < allRowCount; ++i)
			{
				string id = CustomConvert.ToString(LocalCache.PublisherCache.Rows[i]["_ID"]);
				if(!publishDictionary.ContainsKey(id))
					publishDictionary.Add(id, null);
			}
			//添加“0”，避免错误数据
			if(!publishDictionary.ContainsKey("0"))
				publishDictionary.Add("0",null);
		}

		/// <summary>
		/// Returns the first non-empty piece when the text holds an ASCII comma, 、 or a full-width
		/// comma, so ",PDF、word" gives "PDF". Pieces are not trimmed, and if every piece is empty,
		/// as with ",", the input is returned unchanged.
		/// </summary>
		public static string GetDistinctFormat(string formatString)
		{
			//解决类似“PDF,word”格式问题 
			if(formatString.Contains(",") || formatString.Contains("、") || formatString.Contains("，"))
			{
				char[] splitWith = new char[]{',','、','，'};
				string[] tempFormat =formatString.Split(splitWith);				
				for(int i = 0; i < tempFormat.Length; ++i)
				{
					if(!tempFormat[i].Equals(string.Empty))
					{
						formatString = tempFormat[i].ToString();
						break;
					}
				}				
			}
			return formatString;
		}

		public static int GetFormatCode(string key)
		{
			// Keys are outputs of GetDistinctFormat, so an unnormalized "PDF,word" returns 0 here
			// even when PDF is known.
			if(FormatDictionary.ContainsKey(key))
				return FormatDictionary[key];
			else
				return 0;
		}

		/// <summary>
		/// Empty strings are skipped, and every other entry is converted with CustomConvert.ToInt
		/// and added in its original order.
		/// </summary>
		public static List<int> ListStringToInt(string[] source)
		{
			List<int> resultList = new List<int>();
			if(source.Length > 0)
			{
				for(int i = 0; i < source.Length; ++i)
				{
					if(!source[i].Equals(string.Empty))
					{
						int result = CustomConvert.ToInt(source[i]);
						resultList.Add(result);
					}
				}
			}
			return resultList;
		}

		public static void RemoveItem(List<int> source, int count)
		{
			// Does nothing when the list has fewer than count items.
			if( source != null && source.Count >= count)
			{
				// Keeps only the last count items by removing from the front, so 5 items with
				// count 3 loses the first 2.
				int remainCount = source.Count - count;
				for(int i = 0; i < remainCount; ++i)
				{
					source.RemoveAt(0);
				}
			}
		}

    public static string RemoveErrorGradeIDS(string id)
    {
      string errorId = "0";
      // Any unknown ID collapses to "0", which SetGradeDictionary always adds, so "0" itself also
      // passes.
      if(GradeDictionary.ContainsKey(id))
        return id;
      return errorId;
    }

		/// <summary>
		/// Unknown publisher IDs are dropped rather than replaced, and a null array gives an empty
		/// list.
		/// </summary>
		public static List<string> RemoveErrorPublishIDS(string[] publishIDS)
		{
			List<string> list = new List<string>();
			if( publishIDS != null)
			{
				int count = publishIDS.Length;
				for(int i = 0; i< count; ++i)
				{
					string id =publishIDS[i];
					if(PublishDictionary.ContainsKey(id))
						list.Add(id);
				}
			}
			return list;
		}

		public static string HandleIntroContent(string source)
		{			
			return CustomConvert.HandleHtmlContent(source);
		}

		/// <summary>
		/// Returns 1 when the text counts as an intro and 0 otherwise. "某某出版社" gives 0 because it
		/// is short and ends with 出版社, but the same ending on text of 30 or more characters gives
		/// 1.
		/// </summary>
		public static int HaveIntroContent(string sourceContent)
		{			
			int resultValue = 1;
			// The && binds tighter than ||, so text starting with 说明： marks no intro whatever its
			// length.
			if(string.IsNullOrEmpty(sourceContent) || sourceContent.Contains("拷贝") || 		
				(sourceContent.Length < 30 && sourceContent.EndsWith("出版社")
				|| sourceContent.StartsWith("说明：")))
			{
				resultValue = 0;
			}
			return resultValue;
		}

		public static void HandlerTreeNode(DATreeNode dATreeNode)
		{
			// Any exception ends the walk silently and leaves whatever moves were already made.
			try
			{
				if(dATreeNode == null)
					return;

				for(int i=0;i < dATreeNode.Nodes.Count; ++i)
				{
					// A level-1 node with exactly one child is replaced by that child's children,
					// lifting them up a level; deeper nodes are visited only down to level 2.
					if(dATreeNode.Nodes[i].Level==1 && dATreeNode.Nodes[i].Nodes.Count ==1)
					{
						// Each grandchild is removed from the single child and appended to node i
						// in turn, then the emptied child is removed, so node i ends up holding
						// the grandchildren in their original order. Node i is not visited again
						// afterwards.
						while(dATreeNode.Nodes[i].Nodes[0].Nodes.Count > 0)
						{
							TreeNode movedNode = dATreeNode.Nodes[i].Nodes[0].Nodes[0];
							movedNode.Remove();
							dATreeNode.Nodes[i].Nodes.Add(movedNode);
						}					
						dATreeNode.Nodes[i].Nodes.Remove(dATreeNode.Nodes[i].Nodes[0]);
					}	
					else if(dATreeNode.Level <= 2)
					{
						DataProcessing.HandlerTreeNode(dATreeNode.Nodes[i] as DATreeNode);
					}
				}					

			}
			catch {  }
		}

		public static string GetCataLogAlias(string resourceID)
		{
			string alias = string.Empty;

			if(resourceID.Equals(string.Empty))
				return alias; 
			try
			{
				// The ID goes straight into the filter text, so a non-numeric ID makes Select
				// throw, which yields an empty alias.
				DataRow[] rows = LocalCache.CatalogCache.Select(
					string.Format("[_RESOURCEID]={0}", resourceID));
				
				if(rows != null && rows.Length > 0)
				{
					DataRow row = rows[0];

					alias = row["_ALIAS"].ToString();
				}
			}
			catch {}
			return alias;
		}

		public static uint HandlerGradeIDS(DataRow dataRow)
		{
			string id = string.Empty;
			//没有学校和年级则分配默认值0
			if(dataRow != null)
			{
				// A missing _GRADEID column throws here, because this method has no catch.
				id = dataRow["_GRADEID"].ToString();
			}
			return CustomConvert.ToUInt(id);
		}

		public static uint HandlerPublishID(string publishID)
		{
			// Null or empty gives uint.MaxValue, whereas HandlerGradeIDS passes an empty string on
			// to CustomConvert.ToUInt.
			if(string.IsNullOrEmpty(publishID))
				return uint.MaxValue;
			return CustomConvert.ToUInt(publishID);
		}
  }
}
namespace GARSAVO.LM.Data.DataStructures
{
  using System;
  using GARSAVO.LM.Utilities;
	using System.Data;
	using GARSAVO.LM.LocalDataProviders.Caches;
	using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1;

  /// <summary>
  /// Its fields are set only through GetPublisher, and callers can only read them.
  /// </summary>
  public class Publisher
	{
    private int id;
    private string name = string.Empty;

    public int ID
    {
      get{return this.id;}
    }
	  
    public string Name
    {
      get{return this.name;}
    }

		public static Publisher GetPublisher(object id)
		{
      Publisher publisher = new Publisher();

      // Null, DBNull and empty IDs all give ID 0 with the name 未知.
      if(id != DBNull.Value && id != null && !string.IsNullOrEmpty(id.ToString()))
      {
			  try
        {
          // If the conversion fails, for example on "abc", id stays 0 and the catch names the
          // publisher 未知.
          publisher.id = Convert.ToInt32(id);

          // Rows.Find needs a primary key on the publisher cache. If it throws, the catch still
          // sets 未知, but id keeps the converted value.
          DataRow row = LocalCache.PublisherCache.Rows.Find(publisher.id);

          if(row != null && row["_Name"] != DBNull.Value && row["_Name"] != null)
          {
            publisher.name = row["_Name"].ToString();
          }
          else
          {
            publisher.name = "未知";
          }

        }
        catch
        {
          publisher.name = "未知";
        }
      }
      else
      {
        publisher.name = "未知";
      }

      return publisher;
		}

    public static string GetPublisherName(Publisher publisher)
    {
      // Keeps a null publisher safe by returning the same 未知 text that GetPublisher uses.
      if(publisher == null)
      {
        return "未知";
      }
      return publisher.name;
    }
	}
}
