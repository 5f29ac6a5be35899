/*
 * Holds the player's progress on one persistent object, GameManager.GM, and keeps it in
 * playerInfo.dat under Application.persistentDataPath using BinaryFormatter. Save copies the
 * listed fields into a PlayerData and serializes it over the file. Load runs from Awake after
 * MakeSingleton, reads the file back through PlayerDataBinder and copies each field out again.
 * PlayerData mirrors the saved fields one for one, so a new saved value needs a field in both
 * classes and a line in both Save and Load. Other scripts, such as FacebookManager, change fields
 * on GM and call Save themselves.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class GameManager : MonoBehaviour
{

	public static GameManager GM;

	public float MoneyInSafehouse;
	public int OutfitName;
	public int TimesMapStarted;
	public int BestDistance;
	/// <summary>
	/// Save and Load do not copy BreathTimer, so it starts from its Inspector value on each launch.
	/// </summary>
	public float BreathTimer;
	
	public bool Outfit0;
	public bool Outfit1;
	public bool Outfit2;
	public bool Outfit3;
	public bool Outfit4;
	public bool Outfit2Unlocked;
	public bool Outfit3Unlocked;
	public bool Outfit4Unlocked;
	public bool TutorialPassed;
	public bool Level1Passed;
	public bool Level1_5Passed;
	public bool Level2Passed;
	public bool Level2_5Passed;
	public bool Level3Passed;
	public bool Level3_5Passed;
	public bool Level4Passed;
	public bool Level4_5Passed;
	public bool Level5Passed;
	public bool Level5_5Passed;
	public bool Level6Passed;
	public bool TutorialHandPassed;
	public bool TutorialCoinsPassed;
	public bool Donated;
	public string Controls = "OneFinger";

	/// <summary>
	/// These stay at DateTime.MinValue until they are assigned or loaded.
	/// </summary>
	public DateTime Last;
	public DateTime LastShared;
	public bool Facebook;

	/// <summary>
	/// These fields are hidden from the Inspector but are still public, and they are saved and
	/// loaded like the other fields.
	/// </summary>
	[HideInInspector]
	public int PrevLevel1, PrevLevel1_5, PrevLevel2, PrevLevel2_5, PrevLevel3, PrevLevel3_5, PrevLevel4, PrevLevel4_5, PrevLevel5, PrevLevel5_5, PrevLevel6, PrevLevel6_5;
	

	void Awake(){
		
		MakeSingleton();
		

		Load();

	}
	
	void MakeSingleton(){
		
		// A second GameManager destroys its own object, and GM keeps pointing at the first.
		if (GM != null) {
			Destroy (gameObject);
		} else {
			
			GM = this;
			// DontDestroyOnLoad keeps the loaded progress alive across scene loads, so GM stays
			// valid after LoadScene.
			DontDestroyOnLoad (gameObject);
		}
	}
	




	public void Save(){

		BinaryFormatter bf = new BinaryFormatter();
		// File.Create truncates any earlier save before the new snapshot is written.
		FileStream file = File.Create(Application.persistentDataPath + "/playerInfo.dat");

		PlayerData data = new PlayerData ();
		
		data.MoneyInSafehouse = MoneyInSafehouse;
		data.BestDistance = BestDistance;
		data.OutfitName = OutfitName;
		data.TimesMapStarted = TimesMapStarted;
		data.Controls = Controls;
		
		data.Outfit0 = Outfit0;
		data.Outfit1 = Outfit1;
		data.Outfit2 = Outfit2;
		data.Outfit3 = Outfit3;
		data.Outfit4 = Outfit4;
		data.Outfit2Unlocked = Outfit2Unlocked;
		data.Outfit3Unlocked = Outfit3Unlocked;
		data.Outfit4Unlocked = Outfit4Unlocked;
		data.Last = Last;
		data.LastShared = LastShared;
		data.Facebook = Facebook;
		
		data.Level1Passed = Level1Passed;
		data.Level1_5Passed = Level1_5Passed;
		data.Level2Passed = Level2Passed;
		data.Level2_5Passed = Level2_5Passed;
		data.Level3Passed = Level3Passed;
		data.Level3_5Passed = Level3_5Passed;
		data.Level4Passed = Level4Passed;
		data.Level4_5Passed = Level4_5Passed;
		data.Level5Passed = Level5Passed;
		data.Level5_5Passed = Level5_5Passed;
		data.Level6Passed = Level6Passed;
		
		data.TutorialHandPassed = TutorialHandPassed;
		data.TutorialCoinsPassed = TutorialCoinsPassed;
		data.TutorialPassed = TutorialPassed;
		data.Donated = Donated;

		data.PrevLevel1 = PrevLevel1;
		data.PrevLevel1_5 = PrevLevel1_5;
		data.PrevLevel2 = PrevLevel2;
		data.PrevLevel2_5 = PrevLevel2_5;
		data.PrevLevel3 = PrevLevel3;
		data.PrevLevel3_5 = PrevLevel3_5;
		data.PrevLevel4 = PrevLevel4;
		data.PrevLevel4_5 = PrevLevel4_5;
		data.PrevLevel5 = PrevLevel5;
		data.PrevLevel5_5 = PrevLevel5_5;
		data.PrevLevel6 = PrevLevel6;
		data.PrevLevel6_5 = PrevLevel6_5;


		



		
		bf.Serialize(file, data);
		file.Close();
	}
	
	public void Load(){

		// Without a save file nothing is changed, so a first launch starts from the Inspector
		// values.
		if (File.Exists (Application.persistentDataPath + "/playerInfo.dat")) {
			
			BinaryFormatter bf = new BinaryFormatter();
			// The binder is attached before Deserialize so that type lookups go through
			// PlayerDataBinder.
			bf.Binder = new PlayerDataBinder();
			FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Open);
			// A corrupt or foreign file is closed and ignored, so every field keeps its value.
			PlayerData data;
			try {
				data = (PlayerData)bf.Deserialize(file);
			} catch (SerializationException) {
				file.Close();
				return;
			}
			file.Close();


			// Fields are assigned only after a successful read, so a failed load never leaves
			// progress half replaced.
			MoneyInSafehouse = data.MoneyInSafehouse;
			OutfitName = data.OutfitName;
			BestDistance = data.BestDistance;
			TimesMapStarted = data.TimesMapStarted;
			Controls = data.Controls;

			Outfit0 = data.Outfit0;
			Outfit1 = data.Outfit1;
			Outfit2 = data.Outfit2;
			Outfit3 = data.Outfit3;
			Outfit4 = data.Outfit4;
			Outfit2Unlocked = data.Outfit2Unlocked;
			Outfit3Unlocked = data.Outfit3Unlocked;
			Outfit4Unlocked = data.Outfit4Unlocked;

			Level1Passed = data.Level1Passed;
			Level1_5Passed = data.Level1_5Passed;
			Level2Passed = data.Level2Passed;
			Level2_5Passed = data.Level2_5Passed;
			Level3Passed = data.Level3Passed;
			Level3_5Passed = data.Level3_5Passed;
			Level4Passed = data.Level4Passed;
			Level4_5Passed = data.Level4_5Passed;
			Level5Passed = data.Level5Passed;
			Level5_5Passed = data.Level5_5Passed;
			Level6Passed = data.Level6Passed;
			
			TutorialHandPassed = data.TutorialHandPassed;
			TutorialCoinsPassed = data.TutorialCoinsPassed;
			TutorialPassed = data.TutorialPassed;
			Donated = data.Donated;

			Last = data.Last;
			LastShared = data.LastShared;
			Facebook = data.Facebook;

			PrevLevel1 = data.PrevLevel1;
			PrevLevel1_5 = data.PrevLevel1_5;
			PrevLevel2 = data.PrevLevel2;
			PrevLevel2_5 = data.PrevLevel2_5;
			PrevLevel3 = data.PrevLevel3;
			PrevLevel3_5 = data.PrevLevel3_5;
			PrevLevel4 = data.PrevLevel4;
			PrevLevel4_5 = data.PrevLevel4_5;
			PrevLevel5 = data.PrevLevel5;
			PrevLevel5_5 = data.PrevLevel5_5;
			PrevLevel6 = data.PrevLevel6;
			PrevLevel6_5 = data.PrevLevel6_5;

		}
	}
}

/// <summary>
/// Resolves type names during Load. PlayerData's full name maps to PlayerData, and any other name
/// throws SerializationException, which Load catches and treats as an unreadable file. The assembly
/// name is not compared.
/// </summary>
class PlayerDataBinder : SerializationBinder {

	public override Type BindToType(string assemblyName, string typeName){

		if (typeName == typeof(PlayerData).FullName) {
			return typeof(PlayerData);
		}
		throw new SerializationException("Unexpected type in save file: " + typeName);
	}
}

/// <summary>
/// BinaryFormatter requires [Serializable]. Field names and types form the stored layout, so
/// renaming or retyping a field affects whether older save files still load.
/// </summary>
[Serializable ()]
class PlayerData{
	

	public float MoneyInSafehouse;
	public int BestDistance;
	public int OutfitName;
	public bool Outfit0;
	public bool Outfit1;
	public bool Outfit2;
	public bool Outfit3;
	public bool Outfit4;
	public bool Outfit2Unlocked;
	public bool Outfit3Unlocked;
	public bool Outfit4Unlocked;
	public int TimesMapStarted;
	public bool Level1Passed;
	public bool Level1_5Passed;
	public bool Level2Passed;
	public bool Level2_5Passed;
	public bool Level3Passed;
	public bool Level3_5Passed;
	public bool Level4Passed;
	public bool Level4_5Passed;
	public bool Level5Passed;
	public bool Level5_5Passed;
	public bool Level6Passed;
	public bool TutorialHandPassed;
	public bool TutorialCoinsPassed;
	public bool TutorialPassed;
	public bool Donated;
	public string Controls = "OneFinger";

	public DateTime Last;
	public DateTime LastShared;
	public bool Facebook;

	[HideInInspector]
	public int PrevLevel1, PrevLevel1_5, PrevLevel2, PrevLevel2_5, PrevLevel3, PrevLevel3_5, PrevLevel4, PrevLevel4_5, PrevLevel5, PrevLevel5_5, PrevLevel6, PrevLevel6_5;

}
