/*
 * Holds per-stage curve coefficients loaded from the BSStage resource and turns an enemy index x
 * into HP, coin and defence values. Each of these getters picks the stage row as x divided by 100,
 * clamped to the last row. It then evaluates a cubic in x from the first four coefficients and
 * applies the fifth as a multiplier. Regeneration counts come from a fixed 20-entry cycle instead.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

using UnityEngine;

using GameDefine;

namespace StaticData
{
	public class iStageInfo
	{
		public int No;
		public double[] EnemyDef;
		/// <summary>
		/// These arrays need at least five entries: indexes 0 to 3 are the cubic terms and index 4
		/// is the scale the getters apply.
		/// </summary>
		public double[] TotalHP;		// HP == A*X^3 + B*X^2 + C*X^1 + D
		public double[] TotalCoin;		// COIN == A*X^3 + B*X^2 + C*X^1 + D
	}
	
	public class StageInfoTable
	{	
		private List<iStageInfo> m_arrInfo = new List<iStageInfo>();
		
		/// <summary>
		/// Cycled by GetEnemyRegenCount using x modulo 20.
		/// </summary>
		int[] m_arrRegen = {2,3,4,4,5, 5,6,6,7,1,	2,3,4,5,6, 7,8,9,10,1};
		
		private static StageInfoTable m_instance;
		public static StageInfoTable Instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new StageInfoTable();
				}
				
				return m_instance;
			}
		}
		
		public List<iStageInfo> GetInfo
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
			
			TextAsset res = Resources.Load<TextAsset>("Data/BSStage");
	        if(res != null)
			{
				iStageInfo rev = new iStageInfo();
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
							
							rev = new iStageInfo();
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
							case "No":
							if(reader.Read())
							{
								rev.No = int.Parse(reader.Value);
							}
							break;
							
							case "TotalHP":
							if(reader.Read())
							{
								rev.TotalHP = StaticCommon.ParseToDoubleArray(reader.Value, ',');
							}
							break;
						
							case "TotalCoin":
							if(reader.Read())
							{
								rev.TotalCoin = StaticCommon.ParseToDoubleArray(reader.Value, ',');
							}
							break;
								
							case "EnemyDef":
							if(reader.Read())
							{
								rev.EnemyDef = StaticCommon.ParseToDoubleArray(reader.Value, ',');
							}
							break;
						}
					}
			}
		}		
	}
 
		public BigInteger GetEnemyHP(long x)
		{
			int iStage 		= (int)(x / 100);
			// Example: x 250 picks row 2; with only two rows loaded it falls back to row 1.
			if(iStage >= GetInfo.Count) {	iStage = GetInfo.Count - 1; }
			
			iStageInfo enemyInfo 	= GetInfo[iStage];
			
			
			long iHP 		= (long)(enemyInfo.TotalHP[0] * (x * x * x) + enemyInfo.TotalHP[1] * (x * x) + (x * enemyInfo.TotalHP[2]) + enemyInfo.TotalHP[3]);	
			
			// A scale below 1 shrinks the value within long. A scale above 1 switches to
			// BigInteger and truncates the scale to a whole number, so 2.7 multiplies by 2. A
			// scale of exactly 1 returns the raw cubic.
			if(enemyInfo.TotalHP[4] < 1.0d)
			{
				iHP		= (long)(iHP * enemyInfo.TotalHP[4]);
			}
			else if(enemyInfo.TotalHP[4] > 1.0d) { return BigInteger.Multiply(iHP, (long)enemyInfo.TotalHP[4]); }
			
			return iHP;
		}
		
		public long GetEnemyCoin(int x)
		{
			// Incremented first, so x 99 is evaluated as 100 and uses row 1, unlike the HP and
			// defence getters.
			x++;
			int iStage 		= x / 100;
			if(iStage >= GetInfo.Count) {	iStage = GetInfo.Count - 1; }
			
			iStageInfo enemyInfo 	= GetInfo[iStage];
			
			long iCoin 		= (long)((enemyInfo.TotalCoin[0] * ((long)x  * x * x) + enemyInfo.TotalCoin[1] * ((long)x * x) + (x  * enemyInfo.TotalCoin[2]) + enemyInfo.TotalCoin[3])*enemyInfo.TotalCoin[4]);
		
			return iCoin;
		}
		
		public int GetEnemyRegenCount(int x)
		{
			// Example: x 23 gives index 3 and a count of 4.
			int idx = x % m_arrRegen.Length;
			
			return m_arrRegen[idx];
		}
		
		public int GetEnemyDef(long x)
		{
			int iStage 		= (int)(x / 100);
			if(iStage >= GetInfo.Count) {	iStage = GetInfo.Count - 1; }
			
			iStageInfo enemyInfo 	= GetInfo[iStage];

			return (int)((enemyInfo.EnemyDef[0] * (x * x * x) + enemyInfo.EnemyDef[1] * (x * x) + (x * enemyInfo.EnemyDef[2]) + enemyInfo.EnemyDef[3])*enemyInfo.EnemyDef[4]);
		}
	}
}
