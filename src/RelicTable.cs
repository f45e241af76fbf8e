/*
 * Builds the relic list from two text resources, both passed through PushEncryptor.Decrypt and
 * streamed with XmlReader using the same Table1-row pattern. BSRelicTable supplies one row per
 * relic, in list order. BSRelicStat then supplies per-level stat and cost values, which are
 * written into those relics by list position. The stat pass runs only after the main pass has
 * filled the list. GetPoint combines a relic from the list with the player level stored in
 * Define._relicLv.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.IO;

using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;

using GameDefine;

namespace StaticData
{
	public class RelicTable
	{
		/// <summary>
		/// Order matters: the stat pass and GetPoint find a relic by its list position, not by its
		/// ID field.
		/// </summary>
		private List<iRelic> m_arrInfo = new List<iRelic>();
		
		private static RelicTable m_instance;
		public static RelicTable Instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new RelicTable();
				}

				return m_instance;
			}
		}
		
		/// <summary>
		/// First access triggers the load. If BSRelicTable is absent the list stays empty and the
		/// load is retried on every access.
		/// </summary>
		public List<iRelic> GetInfo
		{
			get
			{
				if(0 == m_arrInfo.Count)
				{
					LoadSchemaData();
				}
				
				return m_arrInfo;
			}
		}

		private void LoadSchemaData()
		{
			// Keeps a second call from appending every row again onto a list that is already
			// filled.
			if (m_arrInfo.Count > 0)
				return;

			TextAsset res = Resources.Load<TextAsset>("Data/BSRelicTable");
			if(res != null)
			{
				iRelic rev = new iRelic();
				// True only between a Table1 start tag and its end tag, so elements outside a row
				// are ignored.
				bool bObject = false;
				
				string text = PushEncryptor.Decrypt (res.text);
				
				MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text));
				System.Xml.XmlReader reader = System.Xml.XmlReader.Create(stream);
				
				while( reader.Read() )
				{
					if(reader.Name == "Table1")
					{
						if(reader.NodeType == XmlNodeType.Element)
						{
							bObject = true;
							
							// Each row gets a fresh object; reusing the previous one would make
							// every list entry the same instance.
							rev = new iRelic();
						}
						else if(reader.NodeType == XmlNodeType.EndElement)
						{
							bObject = false;
							
							m_arrInfo.Add(rev);
						}
					}
					
					if(bObject == true && reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name) 
						{
							case "ID":
							if(reader.Read())
							{
								rev.ID = int.Parse(reader.Value);
							}
							break;
						
							
							case "PointType":
							if(reader.Read())
							{
								rev.PointType = int.Parse(reader.Value);
							}
							break;
								
							case "MaxLv":
							if(reader.Read())
							{
								// MaxLv is not assigned to a field; it is handed to iRelic.Create.
								rev.Create(int.Parse(reader.Value));
							}
							break;				
						
							case "CostType":
							if(reader.Read())
							{
								rev.CostType = int.Parse(reader.Value);
							}
							break;
						}
					}
					
				}	
				
				// Runs after the whole main table has been parsed, because the stat pass indexes
				// m_arrInfo by position and needs every relic present. It is skipped when
				// BSRelicTable is missing.
				LoadSchemaRelicStat();
		    }
		}
			
		/// <summary>
		/// Each Table1 row is one level. Lv names the level, and the RelicNNStat and RelicNNCost
		/// columns give that level's values for relic NN. The file is a level-by-relic grid spread
		/// into each relic's per-level Point and Cost.
		/// </summary>
		void LoadSchemaRelicStat()
		{
			TextAsset res = Resources.Load<TextAsset>("Data/BSRelicStat");
			if(res != null)
			{
				bool bObject = false;
				
				string text = PushEncryptor.Decrypt (res.text);
				
				MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text));
				System.Xml.XmlReader reader = System.Xml.XmlReader.Create(stream);
				
				// Carries over between rows, so Lv must come before the relic columns inside each
				// row. Otherwise their values land at the previous row's level.
				int iLevel = 0;
				while(reader.Read())
				{
					if(reader.Name == "Table1")
					{
						if(reader.NodeType == XmlNodeType.Element)
						{
							bObject = true;
						}
						else if(reader.NodeType == XmlNodeType.EndElement)
						{
							bObject = false;
						}
					}				
					
				
					if(bObject == true && reader.NodeType == XmlNodeType.Element)
					{
						switch(reader.Name)
						{
							
							case "Lv":
							if(reader.Read())
							{
								// Levels are 1-based in the file, and every write below uses
								// iLevel - 1, so Lv 1 fills slot 0.
								iLevel = Convert.ToInt32(reader.Value);
							}
							break;
							
							case "Relic00Stat":
							if(reader.Read())
							{
								int iPoint = Convert.ToInt32(reader.Value);
								// Cells of zero or below are skipped, leaving whatever the slot
								// held before.
								if(iPoint > 0)
								{
									m_arrInfo[0].Point.SetAt(iLevel - 1,iPoint);
								}
							}
							break;
			
						
							case "Relic00Cost":
							if(reader.Read())
							{
								// Costs are parsed as 64-bit while stats are 32-bit, so a cost
								// cell can exceed 2,147,483,647 and still parse.
								Int64 iCost = Convert.ToInt64(reader.Value);
								if(iCost > 0)
								{
									m_arrInfo[0].Cost.SetAt(iLevel - 1,iCost);
								}
							}
							break;
							
							case "Relic01Stat":
							if(reader.Read())
							{
								int iPoint = Convert.ToInt32(reader.Value);
								if(iPoint > 0)
								{
									// The column number equals the list position: Relic01 writes
									// to the second relic loaded from BSRelicTable, whatever its
									// ID.
									m_arrInfo[1].Point.SetAt(iLevel - 1,iPoint);
								}
							}
							break;
							
							case "Relic01Cost":
							if(reader.Read())
							{
								Int64 iCost = Convert.ToInt64(reader.Value);
								if(iCost > 0)
								{
									m_arrInfo[1].Cost.SetAt(iLevel - 1, iCost);
								}
							}
							break;
							
							case "Relic02Stat":
							if(reader.Read())
							{
								int iPoint = Convert.ToInt32(reader.Value);
								if(iPoint > 0)
								{
									m_arrInfo[2].Point.SetAt(iLevel - 1,iPoint);
								}
							}
							break;
							
							case "Relic02Cost":
							if(reader.Read())
							{
								Int64 iCost = Convert.ToInt64(reader.Value);
								if(iCost > 0)
								{
									m_arrInfo[2].Cost.SetAt(iLevel - 1,iCost);
								}
							}
							break;
							
							case "Relic03Stat":
							if(reader.Read())
							{
								int iPoint = Convert.ToInt32(reader.Value);
								if(iPoint > 0)
								{
									m_arrInfo[3].Point.SetAt(iLevel - 1,iPoint);
								}
							}
							break;
							
							case "Relic03Cost":
							if(reader.Read())
							{
								Int64 iCost = Convert.ToInt64(reader.Value);
								if(iCost > 0)
								{
									m_arrInfo[3].Cost.SetAt(iLevel - 1,iCost);
								}
							}
							break;
							
							case "Relic04Stat":
							if(reader.Read())
							{
								int iPoint = Convert.ToInt32(reader.Value);
								if(iPoint > 0)
								{
									m_arrInfo[4].Point.SetAt(iLevel - 1,iPoint);
								}
							}
							break;
							
							case "Relic04Cost":
							if(reader.Read())
							{
								Int64 iCost = Convert.ToInt64(reader.Value);
								if(iCost > 0)
								{
									m_arrInfo[4].Cost.SetAt(iLevel - 1,iCost);
								}
							}
							break;
							
							case "Relic05Stat":
							if(reader.Read())
							{
								int iPoint = Convert.ToInt32(reader.Value);
								if(iPoint > 0)
								{
									// Example: a row with Lv 3 and Relic05Stat 40 stores 40 at
									// slot 2 of the sixth relic's Point.
									m_arrInfo[5].Point.SetAt(iLevel - 1,iPoint);
								}
							}
							break;
							
							case "Relic05Cost":
							if(reader.Read())
							{
								Int64 iCost = Convert.ToInt64(reader.Value);
								if(iCost > 0)
								{
									m_arrInfo[5].Cost.SetAt(iLevel - 1,iCost);
								}
							}
							break;
								
							case "Relic06Stat":
							if(reader.Read())
							{
								int iPoint = Convert.ToInt32(reader.Value);
								if(iPoint > 0)
								{
									m_arrInfo[6].Point.SetAt(iLevel - 1,iPoint);
								}
							}
							break;
							
							case "Relic06Cost":
							if(reader.Read())
							{
								Int64 iCost = Convert.ToInt64(reader.Value);
								if(iCost > 0)
								{
									m_arrInfo[6].Cost.SetAt(iLevel - 1,iCost);
								}
							}
							break;
								
							case "Relic07Stat":
							if(reader.Read())
							{
								int iPoint = Convert.ToInt32(reader.Value);
								if(iPoint > 0)
								{
									m_arrInfo[7].Point.SetAt(iLevel - 1,iPoint);
								}
							}
							break;
							
							case "Relic07Cost":
							if(reader.Read())
							{
								Int64 iCost = Convert.ToInt64(reader.Value);
								if(iCost > 0)
								{
									m_arrInfo[7].Cost.SetAt(iLevel - 1,iCost);
								}
							}
							break;
								
							case "Relic08Stat":
							if(reader.Read())
							{
								int iPoint = Convert.ToInt32(reader.Value);
								if(iPoint > 0)
								{
									m_arrInfo[8].Point.SetAt(iLevel - 1,iPoint);
								}
							}
							break;
							
							case "Relic08Cost":
							if(reader.Read())
							{
								Int64 iCost = Convert.ToInt64(reader.Value);
								if(iCost > 0)
								{
									m_arrInfo[8].Cost.SetAt(iLevel - 1,iCost);
								}
							}
							break;
							
							case "Relic09Stat":
							if(reader.Read())
							{
								int iPoint = Convert.ToInt32(reader.Value);
								if(iPoint > 0)
								{
									m_arrInfo[9].Point.SetAt(iLevel - 1,iPoint);
								}
							}
							break;
							
							case "Relic09Cost":
							if(reader.Read())
							{
								Int64 iCost = Convert.ToInt64(reader.Value);
								if(iCost > 0)
								{
									m_arrInfo[9].Cost.SetAt(iLevel - 1,iCost);
								}
							}
							break;
							
							case "Relic10Stat":
							if(reader.Read())
							{
								int iPoint = Convert.ToInt32(reader.Value);
								if(iPoint > 0)
								{
									m_arrInfo[10].Point.SetAt(iLevel - 1,iPoint);
								}
							}
							break;
							
							case "Relic10Cost":
							if(reader.Read())
							{
								Int64 iCost = Convert.ToInt64(reader.Value);
								if(iCost > 0)
								{
									m_arrInfo[10].Cost.SetAt(iLevel - 1,iCost);
								}
							}
							break;
							
							case "Relic11Stat":
							if(reader.Read())
							{
								int iPoint = Convert.ToInt32(reader.Value);
								if(iPoint > 0)
								{
									m_arrInfo[11].Point.SetAt(iLevel - 1,iPoint);
								}
							}
							break;
							
							case "Relic11Cost":
							if(reader.Read())
							{
								Int64 iCost = Convert.ToInt64(reader.Value);
								if(iCost > 0)
								{
									m_arrInfo[11].Cost.SetAt(iLevel - 1, iCost);
								}
							}
							break;
							
							case "Relic12Stat":
							if(reader.Read())
							{
								int iPoint = Convert.ToInt32(reader.Value);
								if(iPoint > 0)
								{
									m_arrInfo[12].Point.SetAt(iLevel - 1,iPoint);
								}
							}
							break;
							
							case "Relic12Cost":
							if(reader.Read())
							{
								Int64 iCost = Convert.ToInt64(reader.Value);
								if(iCost > 0)
								{
									m_arrInfo[12].Cost.SetAt(iLevel - 1,iCost);
								}
							}
							break;
							
							case "Relic13Stat":
							if(reader.Read())
							{
								int iPoint = Convert.ToInt32(reader.Value);
								if(iPoint > 0)
								{
									// The columns run up to Relic13, so the main table must hold
									// at least 14 relics or indexing m_arrInfo here throws.
									m_arrInfo[13].Point.SetAt(iLevel - 1,iPoint);
								}
							}
							break;
							
							case "Relic13Cost":
							if(reader.Read())
							{
								Int64 iCost = Convert.ToInt64(reader.Value);
								if(iCost > 0)
								{
									m_arrInfo[13].Cost.SetAt(iLevel - 1,iCost);
								}
							}
							break;
						}
					}
				}
			}		
		}

		public int GetPoint(int idnr)
		{
			// Goes through Instance rather than this object, and uses the same index idnr for both
			// the relic and its current level in Define._relicLv. It returns what iRelic.GetPoint
			// gives for that level.
			return Instance.GetInfo [idnr].GetPoint (Define._relicLv.At (idnr));
		}
	
	}
	

}
