/*
 * Loads shop entries (ID, cost type and cost) from the BSShopTable resource into a list on first
 * access, through a lazily created singleton. The text goes through PushEncryptor.Decrypt and is
 * streamed with XmlReader. Each Table1 element begins a new iShop, its ID, CostType and Cost
 * children fill it, and the closing tag appends it.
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
	public class iShop
	{
		public int ID;
		public int CostType;
		public ObscuredInt Cost;
	}
	
	public class ShopTable
	{	
		private List<iShop> m_arrInfo = new List<iShop>();
		
		private static ShopTable m_instance;
		public static ShopTable Instance
		{		
			get
			{
				if (m_instance == null)
				{
					m_instance = new ShopTable();
				}
			
				return m_instance;
			}
		}
		
		public List<iShop> GetInfo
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
			// Without this guard, calling this public method after loading would append every row
			// a second time.
			if (m_arrInfo.Count > 0) 
				return;
			
			TextAsset res = Resources.Load<TextAsset>("Data/BSShopTable");
			if(res != null)
			{
				iShop rev = new iShop();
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
							
							rev = new iShop();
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
						
							case "CostType":
							if(reader.Read())
							{
								rev.CostType = Convert.ToInt32(reader.Value);
							}
							break;
								
							case "Cost":
							if(reader.Read())
							{
								// The int from Convert.ToInt32 converts implicitly into the
								// ObscuredInt field.
								rev.Cost = Convert.ToInt32(reader.Value);
							}
							break;				
						}
					}
					
				}
			}	
		}
		
	}
}
