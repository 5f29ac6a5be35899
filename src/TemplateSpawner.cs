/*
 * Spawns one randomly chosen map template prefab as a child of this object, picked from the prefab
 * array that matches the player's current Level. GenerateMap looks up the Player and rolls an
 * index from 1 to 5. It rerolls while the index equals the last one stored for that level in
 * GameManager.GM, and once it differs it stores the new index and calls Save(). The chosen prefab
 * is then instantiated and placed at a fixed local y for that level. Start registers the first
 * instance as the static TS and keeps it across scene loads, and later copies destroy themselves.
 */
using UnityEngine;

public class TemplateSpawner : MonoBehaviour
{
    /// <summary>
    /// Prefab pool for level 1. GenerateMap indexes every pool with i - 1 where i runs 1 to 5, so
    /// each array needs at least five entries or the spawn throws IndexOutOfRangeException.
    /// </summary>
    public GameObject[] Level1;
    /// <summary>
    /// Half-step pool, chosen only when Level equals 1.5 exactly; the other _5 arrays follow the
    /// same pattern for 2.5 to 6.5.
    /// </summary>
    public GameObject[] Level1_5;
    public GameObject[] Level2;
    public GameObject[] Level2_5;
    public GameObject[] Level3;
    public GameObject[] Level3_5;
    public GameObject[] Level4;
    public GameObject[] Level4_5;
    public GameObject[] Level5;
    public GameObject[] Level5_5;
    public GameObject[] Level6;
    public GameObject[] Level6_5;

    int PrevLevel1;
    int PrevLevel1_5;
    int PrevLevel2;
    int PrevLevel2_5;
    int PrevLevel3;
    int PrevLevel3_5;
    int PrevLevel4;
    int PrevLevel4_5;
    int PrevLevel5;
    int PrevLevel5_5;
    int PrevLevel6;
    int PrevLevel6_5;

    GameObject blueprintLevel;

    /// <summary>
    /// Static handle to the surviving instance. It is set only once Start has run, so anything
    /// reading it earlier sees null.
    /// </summary>
    public static TemplateSpawner TS;

    /// <summary>
    /// Player component read for Level. Start fills it, but GenerateMap replaces it with a fresh
    /// lookup before every use.
    /// </summary>
    Player playerscript;

    // Start is called before the first frame update
    void Start()
    {
        // FindGameObjectWithTag returns null when no object carries the Player tag, so this line
        // throws unless the scene has one.
        playerscript = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        // MakeSingleton runs after the lookup, so even a duplicate that is about to be destroyed
        // does the Player search first.
        MakeSingleton();
    }

    void MakeSingleton()
    {
        // The first instance to reach Start wins, and any later copy destroys its whole
        // GameObject. Destroy is deferred to the end of the frame, so the copy still finishes this
        // Start.
        if (TS != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            TS = this;
            // Keeps this object alive across scene loads, and with it every template that
            // GenerateMap parents under it.
            DontDestroyOnLoad(this.gameObject);
        }
    }

    /// <summary>
    /// Adds one template child per call and removes none, so two calls at the same level leave two
    /// templates stacked at the same local position.
    /// </summary>
    public void GenerateMap()
    {
        // Looks the Player up again on every call instead of reusing the one found in Start,
        // because this object outlives scene loads while the Player it found may not.
        playerscript = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();

        // Level is compared for exact equality in twelve separate ifs, from 1 to 6.5 in half
        // steps. The values are disjoint, so at most one block runs, and a Level that matches none
        // of them, such as 7 or 1.25, spawns nothing.
        if (playerscript.Level==1)
        {
            // Random.Range with int arguments excludes the maximum, so i is 1 to 5.
            int i = Random.Range(1, 6);

            // Up to five checks avoid repeating the last template for this level. Trace with
            // PrevLevel1 = 3: a roll of 3 rerolls to 5, then at r = 2 the 5 differs, so 5 is
            // stored and Save is called. If all five checks match, the loop ends on a sixth draw
            // that is used without being checked or stored.
            for (int r = 1; r <= 5; r++)
            {
                if (i == GameManager.GM.PrevLevel1)
                {
                    // While the stored value is an index from 1 to 5, each draw matches it with
                    // chance 1 in 5, so all five checks match about once in 3125 calls.
                    i = Random.Range(1, 6);
                }
                else
                {
                    // Once i differs it is saved as the last choice and the rerolls stop.
                    GameManager.GM.PrevLevel1 = i; GameManager.GM.Save(); break;
                    
                }
            }

            //only for the first play
            if (!GameManager.GM.TutorialPassed)
            {
                // The first-play run always uses Level1[0], yet the rolled i was already stored
                // above, so it still counts as the previous choice next time.
                var prefab = Instantiate(Level1[0], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                // The parent is set before localPosition, so the y is relative to this spawner and
                // Instantiate's world origin is overwritten. Level 1 sits at local y 2145, the
                // highest of all levels.
                prefab.transform.localPosition = new Vector3(0, 2145, 0);
            }
            else
            {

                // i is always 1 to 5 here, so exactly one branch runs. All five do the same thing
                // with index i - 1; for example, i = 4 spawns Level1[3].
                if (i == 1)
                {
                    // Branch i = 1 spawns Level1[0], the same prefab the first-play path uses.
                    var prefab = Instantiate(Level1[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                    prefab.transform.parent = transform;
                    prefab.transform.localPosition = new Vector3(0, 2145, 0);
                }
                else if (i == 2)
                {
                    var prefab = Instantiate(Level1[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                    prefab.transform.parent = transform;
                    prefab.transform.localPosition = new Vector3(0, 2145, 0);
                }
                else if (i == 3)
                {
                    var prefab = Instantiate(Level1[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                    prefab.transform.parent = transform;
                    prefab.transform.localPosition = new Vector3(0, 2145, 0);
                }
                else if (i == 4)
                {
                    var prefab = Instantiate(Level1[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                    prefab.transform.parent = transform;
                    prefab.transform.localPosition = new Vector3(0, 2145, 0);
                }
                else if (i == 5)
                {
                    var prefab = Instantiate(Level1[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                    prefab.transform.parent = transform;
                    // i = 5 reads Level1[4], the highest index any roll reaches.
                    prefab.transform.localPosition = new Vector3(0, 2145, 0);
                }
            }
        }

        // 1.5f is exactly representable as a binary float, so a Level of exactly 1.5 compares
        // equal; the same holds for every x.5 check below.
        if (playerscript.Level == 1.5f)
        {
            // Same 1-to-5 roll, but checked against the separate PrevLevel1_5 slot, so each level
            // keeps its own no-repeat history.
            int i = Random.Range(1, 6);

            for (int r = 1; r <= 5; r++)
            {
                if (i == GameManager.GM.PrevLevel1_5)
                {
                    i = Random.Range(1, 6);
                }
                else
                {
                    // Save() runs on every pick that differs from the stored one, so nearly every
                    // spawn causes a save.
                    GameManager.GM.PrevLevel1_5 = i; GameManager.GM.Save(); break;
                    
                }
            }

            // Unlike level 1, there is no TutorialPassed check here; only level 1 has a fixed
            // first-play template.
            if (i == 1)
            {
                var prefab = Instantiate(Level1_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                // Level 1.5 templates sit at local y 1900, which is 245 below level 1.
                prefab.transform.localPosition = new Vector3(0, 1900, 0);
            }
            else if (i == 2)
            {
                var prefab = Instantiate(Level1_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 1900, 0);
            }
            else if (i == 3)
            {
                var prefab = Instantiate(Level1_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 1900, 0);
            }
            else if (i == 4)
            {
                var prefab = Instantiate(Level1_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 1900, 0);
            }
            else if (i == 5)
            {
                var prefab = Instantiate(Level1_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 1900, 0);
            }
        }

        // The checks are plain ifs, not else-ifs, so the remaining comparisons are still evaluated
        // after a block has spawned, but none of them can match.
        if (playerscript.Level == 2)
        {
            int i = Random.Range(1, 6);

            for (int r = 1; r <= 5; r++)
            {
                if (i == GameManager.GM.PrevLevel2)
                {
                    i = Random.Range(1, 6);
                }
                else
                {
                    GameManager.GM.PrevLevel2 = i; GameManager.GM.Save(); break;
                   
                }
            }

            if (i == 1)
            {
                var prefab = Instantiate(Level2[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                // Level 2 is placed 255 below level 1.5, at local y 1645.
                prefab.transform.localPosition = new Vector3(0, 1645, 0);
            }
            else if (i == 2)
            {
                var prefab = Instantiate(Level2[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 1645, 0);
            }
            else if (i == 3)
            {
                var prefab = Instantiate(Level2[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 1645, 0);
            }
            else if (i == 4)
            {
                var prefab = Instantiate(Level2[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 1645, 0);
            }
            else if (i == 5)
            {
                var prefab = Instantiate(Level2[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 1645, 0);
            }
        }

        // Exact match on 2.5, which, like every x.5 value, is exact in binary.
        if (playerscript.Level == 2.5f)
        {
            int i = Random.Range(1, 6);

            // If PrevLevel2_5 is 2 and six draws in a row come up 2, the last 2 is spawned and
            // nothing is saved.
            for (int r = 1; r <= 5; r++)
            {
                if (i == GameManager.GM.PrevLevel2_5)
                {
                    i = Random.Range(1, 6);
                }
                else
                {
                    GameManager.GM.PrevLevel2_5 = i; GameManager.GM.Save(); break;
                   
                }
            }

            if (i == 1)
            {
                var prefab = Instantiate(Level2_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                // Local y 1385, which is 260 below level 2.
                prefab.transform.localPosition = new Vector3(0, 1385, 0);
            }
            else if (i == 2)
            {
                var prefab = Instantiate(Level2_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 1385, 0);
            }
            else if (i == 3)
            {
                var prefab = Instantiate(Level2_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 1385, 0);
            }
            else if (i == 4)
            {
                var prefab = Instantiate(Level2_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 1385, 0);
            }
            else if (i == 5)
            {
                var prefab = Instantiate(Level2_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 1385, 0);
            }
        }

        if (playerscript.Level == 3)
        {
            int i = Random.Range(1, 6);

            // Trace with PrevLevel3 = 1: draws 1, 1 and 4 store 4 at the third check.
            for (int r = 1; r <= 5; r++)
            {
                if (i == GameManager.GM.PrevLevel3)
                {
                    i = Random.Range(1, 6);
                }
                else
                {
                    GameManager.GM.PrevLevel3 = i; GameManager.GM.Save(); break;
                   
                }
            }

            if (i == 1)
            {
                var prefab = Instantiate(Level3[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                // Level 3 sits at local y 1125, another 260 lower; the spacing so far runs 245,
                // 255, 260, 260.
                prefab.transform.localPosition = new Vector3(0, 1125, 0);
            }
            else if (i == 2)
            {
                var prefab = Instantiate(Level3[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 1125, 0);
            }
            else if (i == 3)
            {
                var prefab = Instantiate(Level3[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 1125, 0);
            }
            else if (i == 4)
            {
                var prefab = Instantiate(Level3[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 1125, 0);
            }
            else if (i == 5)
            {
                var prefab = Instantiate(Level3[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 1125, 0);
            }
        }

        if (playerscript.Level == 3.5f)
        {
            int i = Random.Range(1, 6);

            // If PrevLevel3_5 holds a value outside 1 to 5, no draw can match it, and the first
            // roll is stored at once.
            for (int r = 1; r <= 5; r++)
            {
                if (i == GameManager.GM.PrevLevel3_5)
                {
                    i = Random.Range(1, 6);
                }
                else
                {
                    GameManager.GM.PrevLevel3_5 = i; GameManager.GM.Save(); break;
                    
                }
            }

            if (i == 1)
            {
                var prefab = Instantiate(Level3_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                // Level 3.5 jumps to local y 615, which is 510 below level 3. Every later step is
                // also 510.
                prefab.transform.localPosition = new Vector3(0, 615, 0);
            }
            else if (i == 2)
            {
                var prefab = Instantiate(Level3_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 615, 0);
            }
            else if (i == 3)
            {
                var prefab = Instantiate(Level3_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 615, 0);
            }
            else if (i == 4)
            {
                var prefab = Instantiate(Level3_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 615, 0);
            }
            else if (i == 5)
            {
                var prefab = Instantiate(Level3_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 615, 0);
            }
        }

        if (playerscript.Level == 4)
        {
            int i = Random.Range(1, 6);

            // As in every block, a first roll that already differs from PrevLevel4 is stored at r
            // = 1 without any reroll.
            for (int r = 1; r <= 5; r++)
            {
                if (i == GameManager.GM.PrevLevel4)
                {
                    i = Random.Range(1, 6);
                }
                else
                {
                    GameManager.GM.PrevLevel4 = i; GameManager.GM.Save(); break;
                    
                }
            }

            if (i == 1)
            {
                var prefab = Instantiate(Level4[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                // Level 4 sits at local y 105, just above the spawner's origin.
                prefab.transform.localPosition = new Vector3(0, 105, 0);
            }
            else if (i == 2)
            {
                var prefab = Instantiate(Level4[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 105, 0);
            }
            else if (i == 3)
            {
                var prefab = Instantiate(Level4[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 105, 0);
            }
            else if (i == 4)
            {
                var prefab = Instantiate(Level4[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 105, 0);
            }
            else if (i == 5)
            {
                var prefab = Instantiate(Level4[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, 105, 0);
            }
        }

        if (playerscript.Level == 4.5f)
        {
            int i = Random.Range(1, 6);

            for (int r = 1; r <= 5; r++)
            {
                if (i == GameManager.GM.PrevLevel4_5)
                {
                    i = Random.Range(1, 6);
                }
                else
                {
                    // Save is called inside the loop and before instantiation, at most once per
                    // call because break follows it.
                    GameManager.GM.PrevLevel4_5 = i; GameManager.GM.Save(); break;
                    
                }
            }

            if (i == 1)
            {
                var prefab = Instantiate(Level4_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                // Level 4.5 has the first negative offset, -405, and places templates below the
                // spawner from here on.
                prefab.transform.localPosition = new Vector3(0, -405, 0);
            }
            else if (i == 2)
            {
                var prefab = Instantiate(Level4_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -405, 0);
            }
            else if (i == 3)
            {
                var prefab = Instantiate(Level4_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -405, 0);
            }
            else if (i == 4)
            {
                var prefab = Instantiate(Level4_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -405, 0);
            }
            else if (i == 5)
            {
                var prefab = Instantiate(Level4_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -405, 0);
            }

        }

        if (playerscript.Level == 5)
        {
            int i = Random.Range(1, 6);

            for (int r = 1; r <= 5; r++)
            {
                if (i == GameManager.GM.PrevLevel5)
                {
                    i = Random.Range(1, 6);
                }
                else
                {
                    GameManager.GM.PrevLevel5 = i; GameManager.GM.Save(); break;
                   
                }
            }

            if (i == 1)
            {
                var prefab = Instantiate(Level5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                // Level 5 sits at -915. The position follows the level, not the chosen template,
                // so all five Level5 prefabs share it.
                prefab.transform.localPosition = new Vector3(0, -915, 0);
            }
            else if (i == 2)
            {
                var prefab = Instantiate(Level5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -915, 0);
            }
            else if (i == 3)
            {
                var prefab = Instantiate(Level5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -915, 0);
            }
            else if (i == 4)
            {
                var prefab = Instantiate(Level5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -915, 0);
            }
            else if (i == 5)
            {
                var prefab = Instantiate(Level5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -915, 0);
            }
        }

        if (playerscript.Level == 5.5f)
        {
            int i = Random.Range(1, 6);

            for (int r = 1; r <= 5; r++)
            {
                if (i == GameManager.GM.PrevLevel5_5)
                {
                    i = Random.Range(1, 6);
                }
                else
                {
                    GameManager.GM.PrevLevel5_5 = i; GameManager.GM.Save(); break;
                   
                }
            }

            if (i == 1)
            {
                var prefab = Instantiate(Level5_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                // Level 5.5 sits at -1425, which is 510 below level 5, like each step since 3.5.
                prefab.transform.localPosition = new Vector3(0, -1425, 0);
            }
            else if (i == 2)
            {
                var prefab = Instantiate(Level5_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -1425, 0);
            }
            else if (i == 3)
            {
                var prefab = Instantiate(Level5_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -1425, 0);
            }
            else if (i == 4)
            {
                var prefab = Instantiate(Level5_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -1425, 0);
            }
            else if (i == 5)
            {
                var prefab = Instantiate(Level5_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -1425, 0);
            }

        }

        if (playerscript.Level == 6)
        {
            int i = Random.Range(1, 6);

            for (int r = 1; r <= 5; r++)
            {
                if (i == GameManager.GM.PrevLevel6)
                {
                    i = Random.Range(1, 6);
                }
                else
                {
                    // A fresh pick for level 6 is written into PrevLevel6 before the prefab is
                    // instantiated, so the stored index is kept even if the spawn below throws.
                    GameManager.GM.PrevLevel6 = i; GameManager.GM.Save(); break;
                    
                }
            }

            if (i == 1)
            {
                var prefab = Instantiate(Level6[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                // Level 6 sits at -1935.
                prefab.transform.localPosition = new Vector3(0, -1935, 0);
            }
            else if (i == 2)
            {
                var prefab = Instantiate(Level6[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -1935, 0);
            }
            else if (i == 3)
            {
                var prefab = Instantiate(Level6[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -1935, 0);
            }
            else if (i == 4)
            {
                var prefab = Instantiate(Level6[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -1935, 0);
            }
            else if (i == 5)
            {
                var prefab = Instantiate(Level6[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -1935, 0);
            }
        }

        // This is the last level block. A Level above 6.5 falls through every check, and the
        // method returns having spawned nothing.
        if (playerscript.Level == 6.5f)
        {
            int i = Random.Range(1, 6);

            // The loop and the storing work as in level 1, keyed to PrevLevel6_5.
            for (int r = 1; r <= 5; r++)
            {
                if (i == GameManager.GM.PrevLevel6_5)
                {
                    i = Random.Range(1, 6);
                }
                else
                {
                    GameManager.GM.PrevLevel6_5 = i; GameManager.GM.Save(); break;
                   
                }
            }

            if (i == 1)
            {
                var prefab = Instantiate(Level6_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                // Level 6.5 sits at -2445, the lowest slot, 4590 below level 1's 2145.
                prefab.transform.localPosition = new Vector3(0, -2445, 0);
            }
            else if (i == 2)
            {
                var prefab = Instantiate(Level6_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -2445, 0);
            }
            else if (i == 3)
            {
                var prefab = Instantiate(Level6_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -2445, 0);
            }
            else if (i == 4)
            {
                var prefab = Instantiate(Level6_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -2445, 0);
            }
            else if (i == 5)
            {
                var prefab = Instantiate(Level6_5[i - 1], new Vector3(0, 0, 0), Quaternion.identity);
                prefab.transform.parent = transform;
                prefab.transform.localPosition = new Vector3(0, -2445, 0);
            }

        }
    }
}
