/*
 * Holds level-unlock and star progress in static arrays shared by every scene. The arrays are
 * saved to PlayerPrefs as two strings of '0' and '1' characters. Awake builds the arrays, then
 * either loads the saved strings or writes fresh defaults. SaveData writes both strings and
 * refreshes totalStar.
 */
using UnityEngine;

public class PlayerDataScript : MonoBehaviour {
    public const int NLEVEL = 50;

    public static bool[] level;
    public static bool[,] star = null;
	
	public static bool isDataLoaded;
	public static int totalStar;
    // Use this for initialization
	void Awake () 
	{
        // Sized NLEVEL+1 so levels index 1..NLEVEL directly. Slot 0 is still saved and counted.
        star = new bool[NLEVEL + 1, 3];
        level = new bool[NLEVEL + 1];

        string strBoolLevel = PlayerPrefs.GetString("level");
        string strBoolStar = PlayerPrefs.GetString("star");

        // Defaults are written only when both saved strings have the wrong length (51 for level,
        // 153 for star). Otherwise LoadData parses them.
        if (strBoolLevel.Length != (NLEVEL + 1) && strBoolStar.Length != (3 * NLEVEL + 3))
        {
            Init();
        }
        else
        {
            LoadData();
        }
    }

	// Update is called once per frame
	void Update () 
	{
	}
	
	void Init()
	{
        // Only level 1 starts unlocked, with no stars.
        level[1] = true;
        for (int i = 2; i <= NLEVEL; i++)
        {
            level[i] = false;
        }

        for (int i = 1; i <= NLEVEL; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                star[i, j] = false;
            }
        }
        SaveData();
	}
	
    /// <summary>
    /// Variant of Init that unlocks levels 1 to 20.
    /// </summary>
    void InitTest()
    {
        for (int i = 1; i <= 20; i++)
        {
            level[i] = true;
        }
        for (int i = 21; i <= NLEVEL; i++)
        {
            level[i] = false;
        }

        for (int i = 1; i <= NLEVEL; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                star[i, j] = false;
            }
        }
        SaveData();
    }

    public static void LoadData()
    {
        string strBoolLevel = PlayerPrefs.GetString("level");

        for (int i = 1; i <= NLEVEL; i++)
        {
            // Character i maps to level i. Character 0 is not read back.
            if (strBoolLevel[i] == '1')
            {
                level[i] = true;
            }
            else
            {
                level[i] = false;
            }
        }

        string strBoolStar = PlayerPrefs.GetString("star");

        for (int i = 0 ; i < 3 * NLEVEL + 3 ; i++ )
        {
            // Three characters per level: i = 7 gives level 2, star 1.
            int x = i / 3;
            int y = i % 3;
            if (strBoolStar[i] == '1')
            {
                star[x, y] = true;
            }
            else
            {
                star[x, y] = false;
            }
        }
    }

    public static void SaveData()
    {
        string strBoolLevel = string.Empty;

        for (int i = 0; i <= NLEVEL; i++)
        {
            if (level[i])
            {
                strBoolLevel += '1';
            }
            else
            {
                strBoolLevel += '0';
            }
        }

        PlayerPrefs.SetString("level", strBoolLevel);

        string strBoolStar = string.Empty;

        for (int i = 0; i <= NLEVEL; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (star[i, j])
                {
                    strBoolStar += '1';
                }
                else
                {
                    strBoolStar += '0';
                }
            }
        }

        PlayerPrefs.SetString("star", strBoolStar);
        PlayerPrefs.Save();
        // Keeps totalStar in step with every save.
        CountStar();
    }
	
	private static void CountStar()
	{
		int jumlahBintang=0;
		for(int i=0; i<=NLEVEL; i++)
		{
			for(int j=0; j<3; j++)
			{
				if(star[i,j])
					jumlahBintang++;
			}
		}
		
		totalStar = jumlahBintang;
	}
}
