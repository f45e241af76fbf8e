/*
 * Loads skill definitions from BSSkillTable, where each row holds comma-separated per-level Point,
 * Cost and ManaPoint lists. It then overwrites the first skill's per-level values from
 * BSSkillDetail0, which has one row per level. Player skill levels are not kept here. They are
 * packed one byte per skill into Define._skillLv, and GetLv and SetLv read and write them.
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
	public class iSkill
	{
		public int ID;
		public ObscuredInt MaxLv;
		public ObscuredInt Cooltime;
		public ObscuredInt GetLv;
		public AntiHackIntArray Point;
		public BigInteger[] Cost;
		public AntiHackIntArray ManaPoint;

		/// <summary>
		/// Clamps an out-of-range level to the array ends. With 10 costs, ix -2 reads Cost[0] and
		/// ix 15 reads Cost[9].
		/// </summary>
		public BigInteger GetCost(int ix)
		{			
			if(ix < 0) { ix = 0; }
			if(Cost.Length <= ix) { ix = Cost.Length - 1; }
							
			return Cost[ix];
		}
	}
	
	public class SkillTable
	{	
		private List<iSkill> m_arrInfo = new List<iSkill>();
		
		private static SkillTable m_instance;
		public static SkillTable Instance
		{		
			get
			{
				if (m_instance == null)
				{
					m_instance = new SkillTable();
				}
			
				return m_instance;
			}
		}
		
		public List<iSkill> GetInfo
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
			if (m_arrInfo.Count > 0) 
				return;
			
			TextAsset res = Resources.Load<TextAsset>("Data/BSSkillTable");
			if(res != null)
			{
				iSkill rev = new iSkill();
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
							
							rev = new iSkill();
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
								rev.ID = Convert.ToInt32(reader.Value);
							}
							break;
						
							case "MaxLv":
							if(reader.Read())
							{
								// Point, Cost and ManaPoint are sized from MaxLv, so within a row
								// MaxLv must come before those columns or they are still null when
								// written.
								rev.MaxLv = Convert.ToInt32(reader.Value);
								rev.Point = new AntiHackIntArray(rev.MaxLv);
								rev.Cost = new BigInteger[rev.MaxLv];
								rev.ManaPoint = new AntiHackIntArray(rev.MaxLv); 
							}
							break;
							
							case "Cooltime":
							if(reader.Read())
							{
								rev.Cooltime = Convert.ToInt32(reader.Value);
							}
							break;
							
							case "GetLv":
							if(reader.Read())
							{
								rev.GetLv = Convert.ToInt32(reader.Value);
							}
							break;
							
							case "Point":
							if(reader.Read())
							{
								rev.Point.SetAt(StaticCommon.ParseToIntArray(reader.Value, ','));
							}
							break;
							
							case "Cost":
							if(reader.Read())
							{
								var val = StaticCommon.ParseToStringArray(reader.Value, ',');
								// Writes one entry per comma-separated value, so the list may be
								// shorter than MaxLv but not longer.
								for(int i = 0; i < val.Length; ++i)
								{
									rev.Cost[i] = new BigInteger(val[i]);
								}
							}
							break;
							
							case "ManaPoint":
							if(reader.Read())
							{
								rev.ManaPoint.SetAt(StaticCommon.ParseToIntArray(reader.Value, ','));
							}
							break;
						}
					}
				}
				
				// Runs only after the main table has loaded, since it edits m_arrInfo[0] in place.
				LoadSchemaDataDetail0();
			}		
		}

		private void LoadSchemaDataDetail0()
		{
			TextAsset res = Resources.Load<TextAsset>("Data/BSSkillDetail0");
			if(res != null)
			{
				int Level = 0;
				// Every row of this file targets the skill at list position 0, regardless of its
				// ID.
				var rev = m_arrInfo[0];
				bool bObject = false;
				
				string text = PushEncryptor.Decrypt (res.text);
				
				MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text));
				XmlReader reader = XmlReader.Create(stream);
				
				while( reader.Read() )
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
						switch (reader.Name) 
						{
							case "Lv":
							if(reader.Read())
							{
								Level = Convert.ToInt32(reader.Value);
							}
							break;
						
							
							case "Point":
							if(reader.Read())
							{
								// Lv is 1-based, so Lv 1 writes slot 0. Lv must precede the value
								// columns in each row, because Level carries over from the
								// previous row.
								rev.Point.SetAt(Level-1, int.Parse(reader.Value));
							}
							break;
								
							case "Cost":
							if(reader.Read())
							{
								rev.Cost[Level-1] = new BigInteger(reader.Value);
							}
							break;				
						
							case "ManaPoint":
							if(reader.Read())
							{
								rev.ManaPoint.SetAt(Level-1, int.Parse(reader.Value));
							}
							break;
						}
					}
				}	
			}	
		}
		
		
		/// <summary>
		/// Byte idx of the 64-bit value holds skill idx's level: idx 2 reads bits 16 to 23, so a
		/// stored 0x030201 gives level 3 for skill 2.
		/// </summary>
		public int GetLv(int idx)
		{
			ulong LvBit = (ulong)Define._skillLv;
			return (int)((LvBit >> (idx * 8)) & 0xff);
		}
		
		public void SetLv(int idx, int lv)
		{
			ulong LvBit 	= (ulong)Define._skillLv;
			ulong iLevel	= (ulong)lv;
			
			// Only indexes 0 to 5 are handled; any other idx writes the value back unchanged. lv
			// is OR-ed in unmasked, so it must stay within 0 to 255 to leave the neighbouring
			// bytes intact. Example: SetLv(1, 4) clears bits 8 to 15 and puts 0x04 there.
			switch(idx)
			{
				case 0:	LvBit = (LvBit & 0xffffffffffffff00) | (iLevel <<  0);	break;
				case 1:	LvBit = (LvBit & 0xffffffffffff00ff) | (iLevel <<  8);	break;
				case 2:	LvBit = (LvBit & 0xffffffffff00ffff) | (iLevel << 16);	break;
				case 3:	LvBit = (LvBit & 0xffffffff00ffffff) | (iLevel << 24);	break;
				case 4:	LvBit = (LvBit & 0xffffff00ffffffff) | (iLevel << 32);	break;
				case 5:	LvBit = (LvBit & 0xffff00ffffffffff) | (iLevel << 40);	break;
			}

			Define._skillLv = (long)LvBit;
		}
	}
}
