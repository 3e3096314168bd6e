/*
 * Tracks the current difficulty level and serves that level's speed, duration and randomly picked
 * tier. These come from an inspector-filled table indexed by the level's enum value. NextLevel
 * steps up to Level9, then drops back to Level7 and climbs again.
 */
using UnityEngine;

public class DifficultyConfiguration : MonoBehaviour {

    private Difficulty CurrentDifficulty;

    /// <summary>
    /// Needs an entry at every index CurrentDifficulty can reach, because every getter indexes this
    /// array directly.
    /// </summary>
    [SerializeField]
    private DifficultySettings[] GameDifficulty;

    void Awake()
    {
        CurrentDifficulty = Difficulty.Level1;
    }

    void Start()
    {
    }
    
    
    public int GetCurrentDifficulty() {
        return (int) CurrentDifficulty;
    }

    public void ActiveDifficulty(Difficulty level)
    {
        CurrentDifficulty=level;
    }

    public void NextLevel()
    {
        if(CurrentDifficulty != Difficulty.Level9)
        {
            CurrentDifficulty++;
        }else
        {
            CurrentDifficulty=Difficulty.Level7;
        }
    }

     public Tier GetRandomTier()
     {
        return GameDifficulty[(int)CurrentDifficulty].GetTier();
     }

      public float GetSpeed() {
        return GameDifficulty[(int)CurrentDifficulty].Speed;
     }

      public float GetDuration() {
        return GameDifficulty[(int)CurrentDifficulty].Duration;
     }

   [System.Serializable]
    private class TierChance {
        public Tier TierToPlay;
        public float Chance;
    }

    [System.Serializable]
    private class DifficultySettings {

        public float Speed;
        public float Duration;
        public TierChance[] TierChances;

        public Tier GetTier()
        {
            // A weighted pick that walks cumulative chances until the running sum passes
            // Random.value. For example, chances 0.5, 0.3, 0.2 with a draw of 0.7 return the
            // second tier (0.5 ≤ 0.7 < 0.8).
            float probability = Random.value;
            float elapse=0;
            
            foreach (TierChance tc in TierChances)
            {   
               if(elapse+tc.Chance> probability){
                    return tc.TierToPlay;
               }

               elapse+=tc.Chance;
            }

            // Reached only when the chances sum to no more than the draw, for example totals below
            // 1; the first tier is used then.
            return TierChances[0].TierToPlay;
        }
    }
}
