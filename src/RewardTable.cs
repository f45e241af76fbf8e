/*
 * Loads stage reward rows from the BSReward resource into a list, and answers which reward belongs
 * to a stage and whether a reward index has been claimed. The table side follows the lazy
 * singleton and Table1-row XML pattern. Claim state lives outside, in Define._rewardState, where
 * any positive value counts as claimed.
 */
using System.IO;
using System.Collections.Generic;
using System.Xml;

using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;
using GameDefine;

namespace StaticData
{
	public class iReward
	{
		public enum eType
		{
			Gold		= 0,
			Gem			= 1,
			Stone		= 2
		}
		
		public int ID;
		public int WrdRType;
		/// <summary>
		/// Anti-cheat ObscuredInt; the int assigned by the parser converts to it implicitly.
		/// </summary>
		public ObscuredInt StageNo;
		public BigInteger WrdReward;	
		
		public int GetRewardType(){return WrdRType;}
		public BigInteger GetRewardCoin(){return WrdReward;}	
	}
	
	public class RewardTable
	{
		private static RewardTable m_instance;
		public static RewardTable Instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new RewardTable();
				}
				
				return m_instance;
			}
		}

		private List<iReward> m_arrInfo = new List<iReward>();
		
		public List<iReward> GetInfo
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
			
			TextAsset res = Resources.Load<TextAsset>("Data/BSReward");
	        if(res != null)
			{
				iReward rev = new iReward();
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
							
							rev = new iReward();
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
						
							case "WrdRType":
							if(reader.Read())
							{
								rev.WrdRType = int.Parse(reader.Value);
							}
							break;
								
							case "StageNo":
							if(reader.Read())
							{
								rev.StageNo = int.Parse(reader.Value);
							}
							break;				
						
							case "WrdReward":
							if(reader.Read())
							{
								rev.WrdReward = new BigInteger(reader.Value);
							}
							break;
						}
					}
					
				}
			}		
		}
			
		/// <summary>
		/// Scans linearly and returns the first row whose StageNo equals stg. With no match it
		/// returns false and leaves data as passed in. Each access goes through GetInfo, so the
		/// table loads on first use.
		/// </summary>
		public bool GetReward(int stg, ref iReward data)
		{
			bool found = false;
			
			for (int i=0; i < GetInfo.Count; ++i) 
			{
				var rev = GetInfo[i];
				
				if (rev.StageNo == stg) 
				{
					data = rev;
					found = true;
					
					break;
				}
			}

			return found;
		}
		
		public bool isReceived(int index)
		{
			// Zero or any negative value reads as not yet claimed.
			int state = Define._rewardState.At(index); 
			return state > 0;
		}

		public void EnableReceived(int index)
		{
			// UnityEngine.Random.Range with int arguments excludes the upper bound, so the value
			// stored is 1 to 99. It is always positive, which is all isReceived checks.
			Define._rewardState.SetAt(index, UnityEngine.Random.Range(1, 100));

			// Save
			Define.Instance.save_information("Bp", false);
		}	
	}
}
