/*
 * Loads enemy stat rows from the BSEnemyInfo text resource into a dictionary keyed by ID, once,
 * through a lazily created singleton. GetInfo triggers the load on first access. LoadSchemaData
 * runs the resource text through PushEncryptor.Decrypt and streams the XML. It starts a record at
 * each Table1 element, fills fields from that element's children and stores the record at the
 * closing tag.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.IO;

using UnityEngine;

using GameDefine;

namespace StaticData
{
	public class iEnemyInfo
	{
		public int ID;
		public BigInteger HPPoint;			// HP값
		public double HPQuality;
		public double DEFQuality;
	}
	
	public class EnemyInfoTable
	{	
		/// <summary>
		/// Stays empty if the resource is missing, and then every GetInfo call tries the load
		/// again.
		/// </summary>
		private Dictionary<int, iEnemyInfo> m_arrInfo = new Dictionary<int, iEnemyInfo>();
		
		private static EnemyInfoTable m_instance;
		public static EnemyInfoTable Instance
		{
			
			get
			{
				if (m_instance == null)
				{
					m_instance = new EnemyInfoTable();
				}
				
				return m_instance;
			}
		}
		
		public Dictionary<int, iEnemyInfo> GetInfo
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
		
		public void LoadSchemaData()
		{
			if (m_arrInfo.Count > 0) 
				return;
			
			TextAsset res = Resources.Load<TextAsset>("Data/BSEnemyInfo");
	        if(res != null)
			{
				iEnemyInfo rev = new iEnemyInfo();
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
							
							rev = new iEnemyInfo();
						}
						else if(reader.NodeType == XmlNodeType.EndElement)
						{
							bObject = false;
							
							// Dictionary.Add throws on a repeated key, so each Table1 row must
							// carry a distinct ID. A row without an ID element is stored under 0.
							m_arrInfo.Add(rev.ID, rev);
						}
					}
					
					if(bObject == true && reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name) 
						{
							case "ID":
							// Read moves from the element start to its text node, whose Value
							// holds the cell text that is parsed.
							if(reader.Read())
							{
								rev.ID = int.Parse(reader.Value);
							}
							break;
					
							case "HPPoint":
							if(reader.Read())
							{
								rev.HPPoint = new BigInteger(reader.Value);
							}
							break;
							
							case "HPQuality":
							if(reader.Read())
							{
								// Invariant culture keeps the decimal point fixed whatever the
								// device locale, so "1.5" parses as 1.5 everywhere.
								rev.HPQuality = double.Parse(reader.Value, System.Globalization.CultureInfo.InvariantCulture);
							}
							break;
							
							case "DEFQuality":
							if(reader.Read())
							{
								rev.DEFQuality = double.Parse(reader.Value, System.Globalization.CultureInfo.InvariantCulture);
							}
							break;
						}
					}
					
				}
			}		
		}
		
	}
}
