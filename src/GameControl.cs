using System;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.SceneManagement;

// Class that will allow us to store 3 Floats in our Vector3
[System.Serializable]
public struct SerializableVector3
{
    /// <summary>
    /// x component
    /// </summary>
    public float x;

    /// <summary>
    /// y component
    /// </summary>
    public float y;

    /// <summary>
    /// z component
    /// </summary>
    public float z;

    /// <summary>
    /// Constructor of a Serializable Vector3
    /// </summary>
    /// <param name="rX"></param>
    /// <param name="rY"></param>
    /// <param name="rZ"></param>
    public SerializableVector3(float rX, float rY, float rZ)
    {
        x = rX;
        y = rY;
        z = rZ;
    }

    /// <summary>
    /// Returns a string representation of the object
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
        return string.Format("[{0}, {1}, {2}]", x, y, z);
    }

    /// <summary>
    /// Automatic conversion from SerializableVector3 to Vector3
    /// </summary>
    /// <param name="rValue"></param>
    /// <returns></returns>
    public static implicit operator Vector3(SerializableVector3 rValue)
    {
        return new Vector3(rValue.x, rValue.y, rValue.z);
    }

    /// <summary>
    /// Automatic conversion from Vector3 to SerializableVector3
    /// </summary>
    /// <param name="rValue"></param>
    /// <returns></returns>
    public static implicit operator SerializableVector3(Vector3 rValue)
    {
        return new SerializableVector3(rValue.x, rValue.y, rValue.z);
    }
}

// This is the Data Storage that we are going to Serialize with Binary.
// We give it the [Serializable] so it can be used in the encode binary.
[System.Serializable]
class PlayerData // The data we are going to save
{
    /// <summary>
    /// Global Coins.
    /// </summary>
    public int coins;

    /// <summary>
    /// Level Coins
    /// </summary>
    public int trackCoins;

    /// <summary>
    /// Global Gems.
    /// </summary>
    public int gems;

    /// <summary>
    /// Track Best Time.
    /// </summary>
    public int bestTrack1;
    public int distTrack1;
    public int distTrack2;
    public int distTrack3;

    /// <summary>
    /// remove ads
    /// </summary>
    public int removeAds;

    /// <summary>
    /// Clean Ghost position x,y,z for track 1
    /// </summary>
    public List<SerializableVector3> shadowPosTrack1;

    /// <summary>
    /// Clean Ghost rotation x,y,z for track 1
    /// </summary>
    public List<SerializableVector3> shadowRotTrack1;

    /// <summary>
    /// Used to Lock Levels and Cars
    /// </summary>
    public int levelsUnlocked;
    public List<int> carsUnlocked;

    /// <summary>
    /// Distance
    /// </summary>
    public int totalDistance;

    /// <summary>
    /// Crashes
    /// </summary>
    public int totalCrashes;

    /// <summary>
    /// Cars Wracked
    /// </summary>
    public int carsWasted;

    /// <summary>
    /// Coins collected overall
    /// </summary>
    public int totalCoins;

    /// <summary>
    /// Gift System
    /// </summary>
    public System.TimeSpan giftTimeSpan;
    public System.DateTime giftStartTime;

    /// <summary>
    /// adss system
    /// </summary>
    public System.TimeSpan adTimeSpan;
    public System.DateTime adStartTime;

    /// <summary>
    /// Version
    /// </summary>
    public int version;

    /// <summary>
    /// Rating
    /// </summary>
    public System.TimeSpan ratingGapTimeSpan;
    public System.DateTime ratingStartTime;
}

/// <summary>
/// Persistent singleton that holds progress in memory, mirrors it to a binary file in
/// persistentDataPath, and passes the file bytes to a cloud manager.
/// </summary>
public class GameControl : MonoBehaviour
{
    public static GameControl control;

    /// <summary>
    /// Global Coins.
    /// </summary>
    public int coins;

    /// <summary>
    /// Level Coins
    /// </summary>
    public int trackCoins;

    /// <summary>
    /// Global Gems.
    /// </summary>
    public int gems;

    /// <summary>
    /// Track Best Time.
    /// </summary>
    public int bestTrack1;
    public int distTrack1;
    public int distTrack2;
    public int distTrack3;

    /// <summary>
    /// remove ads
    /// </summary>
    public int removeAds;

    /// <summary>
    /// Clean Ghost position x,y,z for track 1
    /// </summary>
    public List<SerializableVector3> shadowPosTrack1;

    /// <summary>
    /// Clean Ghost rotation x,y,z for track 1
    /// </summary>
    public List<SerializableVector3> shadowRotTrack1;

    /// <summary>
    /// Used to Lock Levels and Cars
    /// </summary>
    public int levelsUnlocked;
    public List<int> carsUnlocked;

    /// <summary>
    /// Distance
    /// </summary>
    public int totalDistance;

    /// <summary>
    /// Crashes
    /// </summary>
    public int totalCrashes;

    /// <summary>
    /// Cars Wracked
    /// </summary>
    public int carsWasted;

    /// <summary>
    /// Coins collected overall
    /// </summary>
    public int totalCoins;

    /// <summary>
    /// Play time elapsed is initially 0: new installation
    /// </summary>
    private TimeSpan mPlayingTime; 

    /// <summary>
    /// Time of first load, used to know how long we've played for with additional loads
    /// </summary>
    private DateTime mLoadedTime = DateTime.Now;

    /// <summary>
    /// Gift System Variables
    /// </summary>
    public TimeSpan giftTimeSpan;
    public DateTime giftStartTime;

    /// <summary>
    /// Ads System Variables
    /// </summary>
    public TimeSpan adTimeSpan;
    public DateTime adStartTime;

    /// <summary>
    /// Version
    /// </summary>
    public int version;

    /// <summary>
    /// Rating Variable
    /// </summary>
    public TimeSpan ratingGapTimeSpan;
    public DateTime ratingStartTime;

    // Saving, Loading local and in Cloud Variables.
    public GameObject saveIndicator;
    public byte[] savedData;

    public LockSystem lockScript;
    public bool signIn;
    
    /// <summary>
    /// Awake sets up the first instance; duplicates are destroyed.
    /// </summary>
    private void Awake()
    {
        //make a singleton so game control doesnt get destroyed
        if (control == null)
        {
            DontDestroyOnLoad(gameObject);
            control = this;
        }
        else if (control != this)
        {
            // Destroy takes effect at the end of the frame, so the duplicate returns here and leaves
            // the singleton's timers, data and sign-in alone.
            Destroy(gameObject);
            return;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
        }

        saveIndicator = GameObject.Find("Canvas_GameControl");
        saveIndicator.SetActive(false);

        

        // The timers are reset to now before the load, so a save file replaces them and a fresh
        // install keeps these values.
        giftStartTime = System.DateTime.Now;
        adStartTime = System.DateTime.Now;

        control.giftTimeSpan = TimeSpan.Zero;
        control.adTimeSpan = TimeSpan.Zero;

        control.ratingGapTimeSpan = TimeSpan.Zero;
        control.ratingStartTime = System.DateTime.Now;

        // Loading must come before the defaults below, or saved values would overwrite the forced
        // minimums.
        LocalLoad();

        // The version is set after loading, so the next save always writes 2 whatever the file
        // held.
        version = 2;

        // Sing In only once
        if (!signIn)
        {
            signIn = true;
            SignIn();
        }
        // END Sing In only once

        if (levelsUnlocked == 0)
        {
            levelsUnlocked = 1;
        }
        // Throws if a loaded file held a null car list.
        if (!carsUnlocked.Contains(1))
        {
            carsUnlocked.Add(1);
        }

        // GameObject.Find returns null when LockSystem is absent, and then no lock is set up.
        lockScript = GameObject.Find("LockSystem")?.GetComponent<LockSystem>();

        if (lockScript != null)
        {
            lockScript.Setup();
        }
    }
    public void OnEnable()
    {

    }

    public void ClosePanel()
    {
        control.saveIndicator.SetActive(false);
    }
    // Use this for initialization
    void Start()
    {
        if(control.removeAds == 1)
        {
            if (SceneManager.GetActiveScene().name == "Settings")
            {
                GameObject.Find("Button_RemoveAds").SetActive(false);
            }
        }
    }

    public void LocalSave()
    {
        // Instance of the BinaryFormatter that it's going to be Encrypt and save
        // our PlayerData
        BinaryFormatter bf = new BinaryFormatter();

        // The file is going to be save at : Application.persistentDataPath + "/playerInfo.dat"  (.dat file type isn't needed)
        //					Location:	Application.persistentDataPath -> its the location where your game is being save.
        //								Windows: C:\Users\User_Name\AppData\LocalLow\Company_Name\Project_Name
        //								iOS: (Settings -> General -> Usage -> Your.app) ¿?
        //								Android: //sdcard/Android/data/com.Company_Name
        //					Path:		"/playerInfo.dat"  this is the path/name we want to save to.


        FileStream file;

        if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {
            // FileMode.Open does not truncate, so a shorter new payload leaves old trailing bytes.
            // Deserialize stops at the end of the object graph, so those bytes are not read.
            file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Open); // if there is a file at that path, then open that file
        }
        else //If there is NO file at that path:
        {
            file = File.Create(Application.persistentDataPath + "/playerInfo.dat"); // Create a file.
        }

        //We create a instance of our class PlayerData
        PlayerData data = new PlayerData();
        //and We fill the variables
        data.coins = control.coins;
        data.trackCoins = control.trackCoins;
        data.gems = control.gems;
        data.bestTrack1 = control.bestTrack1;
        data.distTrack1 = control.distTrack1;
        data.distTrack2 = control.distTrack2;
        data.distTrack3 = control.distTrack3;
        data.removeAds = control.removeAds;
        // The lists are shared by reference with the live fields rather than copied.
        data.shadowPosTrack1 = control.shadowPosTrack1;
        data.shadowRotTrack1 = control.shadowRotTrack1;
        data.levelsUnlocked = control.levelsUnlocked;
        data.carsUnlocked = control.carsUnlocked;
        data.totalDistance = control.totalDistance;
        data.totalCrashes = control.totalCrashes;
        data.totalCoins = control.totalCoins;
        data.carsWasted = control.carsWasted;
        data.giftTimeSpan = control.giftTimeSpan;
        data.giftStartTime = control.giftStartTime;
        data.adTimeSpan = control.adTimeSpan;
        data.adStartTime = control.adStartTime;
        data.version = control.version;
        data.ratingGapTimeSpan = control.ratingGapTimeSpan;
        data.ratingStartTime = control.ratingStartTime;

        //This serialize our PlayerData(data) into a file(playerInfo.dat)
        bf.Serialize(file, data);
        // If Serialize throws, the file is never closed.
        file.Close(); // and we close it.
    }

    public void CloudSave()
    {
        saveIndicator.SetActive(true);
        GameObject.Find("Text_GameControl").GetComponent<Text>().text = "Saving...";

        //Read Information
        savedData = ReadFile(Application.persistentDataPath + "/playerInfo.dat");

        //Save in the Cloud
        GPGManager.gpgManager.SaveToCloud();
    }

    public void CloudLoad()
    {
        saveIndicator.SetActive(true);
        GameObject.Find("Text_GameControl").GetComponent<Text>().text = "Loading...";

        // Marks when this load happened so playing time since the load can be measured.
        mLoadedTime = DateTime.Now;
        GPGManager.gpgManager.LoadFromCloud();

    }

    // This is the Load, similar than the Save but in the revese order 
    // We need first to get the BinaryFormatter that it's going decrypt
    //Then we need to open the file that we want to load  ( playerInfo.dat )
    public void LocalLoad()
    {
        if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {
            LoadDataFromFile();
        }
    }

    /// <summary>
    /// Cloud bytes are read once before they overwrite the local file, so cloud data that can't be
    /// read throws and leaves the local save as it was.
    /// </summary>
    public void ConvertBytesIntoFileStream()
    {
        _ = (PlayerData)new BinaryFormatter { Binder = new PlayerDataBinder() }.Deserialize(new MemoryStream(savedData));
        //Write all data to file
        File.WriteAllBytes(Application.persistentDataPath + "/playerInfo.dat", savedData);

        // Load data from file
        LoadDataFromFile();
        RefreshVariables();
    }

    public void LoadDataFromFile()
    {
  
        BinaryFormatter bf = new BinaryFormatter();
        // The binder limits which types the file may create, so a file naming any other type
        // throws a SerializationException.
        bf.Binder = new PlayerDataBinder();
        using FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Open);

        // we create the same type of instance used on the save and we equal it to the deserialize version of the file
        // A new install is handled by the caller's File.Exists check. A corrupt or empty file
        // throws here, and the using declaration closes the stream.
        PlayerData data = (PlayerData)bf.Deserialize(file);
        file.Close();

        //now we give the corresponding values to our variables
        coins = data.coins;
        trackCoins = data.trackCoins;
        gems = data.gems;
        bestTrack1 = data.bestTrack1;
        distTrack1 = data.distTrack1;
        distTrack2 = data.distTrack2;
        distTrack3 = data.distTrack3;
        removeAds = data.removeAds;
        shadowPosTrack1 = data.shadowPosTrack1;
        shadowRotTrack1 = data.shadowRotTrack1;
        levelsUnlocked = data.levelsUnlocked;
        carsUnlocked = data.carsUnlocked;
        totalDistance = data.totalDistance;
        totalCrashes = data.totalCrashes;
        totalCoins = data.totalCoins;
        carsWasted = data.carsWasted;

        giftTimeSpan = data.giftTimeSpan;
        giftStartTime = data.giftStartTime;

        adTimeSpan = data.adTimeSpan;
        adStartTime = data.adStartTime;

        version = data.version;

        ratingGapTimeSpan = data.ratingGapTimeSpan;
        ratingStartTime = data.ratingStartTime;
    }

    public byte[] ReadFile(string filePath)
    {
        FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);

        // Convert.ToInt32 throws on files over 2 GB.
        int length = Convert.ToInt32(fileStream.Length);
        byte[] bytes = new byte[length];

        // A single Read may return fewer bytes than requested, and the return value is not
        // checked.
        fileStream.Read(bytes, 0, length);
        fileStream.Close();

        return bytes;
    }

    public void SignIn()
    {
        if (!GPGManager.gpgManager.Authenticated)
        {
            GPGManager.gpgManager.SignIn();
        }
        else
        {
            saveIndicator.SetActive(true);
            GameObject.Find("Text_GameControl").GetComponent<Text>().text = "Already Signed-In...";
            StartCoroutine(Wait());
        }
    }

    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(2);
        control.saveIndicator.SetActive(false);
    }

    public void RefreshVariables()
    {
    }

    public TimeSpan TotalPlayingTime
    {
        get
        {
            // Play Time since last Load
            TimeSpan currentTimeSpan = DateTime.Now.Subtract(mLoadedTime);

            // We then add this to the stored play time
            return mPlayingTime.Add(currentTimeSpan);
        }
    }

    // Only lets the save file's own types be read back
    private sealed class PlayerDataBinder : SerializationBinder
    {
        /// <summary>
        /// Every type in a PlayerData graph must be listed here, including collection backing
        /// arrays, or loading fails. Add new field types when PlayerData changes.
        /// </summary>
        private static readonly Type[] allowedTypes =
        {
            typeof(PlayerData), typeof(SerializableVector3), typeof(SerializableVector3[]),
            typeof(List<SerializableVector3>), typeof(List<int>), typeof(int[]),
            typeof(TimeSpan), typeof(DateTime)
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            // Tries the assembly-qualified name first, then the bare name so core types resolve
            // across runtime versions.
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            if (type == null)
            {
                type = Type.GetType(typeName, false);
            }
            if (type == null || Array.IndexOf(allowedTypes, type) < 0)
            {
                throw new SerializationException("Unexpected type in save data: " + typeName);
            }
            return type;
        }
    }
}
