/*
 * Spawns the same timed enemy groups from a coroutine started with the component, and between
 * groups scales the shared SystemScript.Score by a multiplier. Update recomputes plusScore each
 * frame from the tier that SystemScript.Point falls in. The coroutine uses whatever value Update
 * last wrote when it resumes after each gap. The multiplier is applied before every group except
 * the first, 19 times in all, and one EnemyK clone is made once the last group ends. Score and
 * Point are static, so every copy of this script reads the same Point and scales the same Score.
 */
using System;
using UnityEngine;

[Serializable]
public class WaveScript : MonoBehaviour
{
    /// <summary>
    /// Prefabs cloned by waveEvent, one prefab per group except the last. EnemyK is cloned once,
    /// after everything else.
    /// </summary>
    public Transform EnemyA;
    public Transform EnemyB;
    public Transform EnemyC;
    public Transform EnemyD;
    public Transform EnemyE;
    public Transform EnemyF;
    public Transform EnemyG;
    public Transform EnemyH;
    public Transform EnemyI;
    public Transform EnemyJ;
    public Transform EnemyK;
    public float Tarn;
    /// <summary>
    /// Pause in seconds before each spawn inside a group. It is halved for the C group.
    /// </summary>
    public float Second;
    /// <summary>
    /// Score multiplier between 1.1 and 1.5. Update rewrites it every frame, so a value set on the
    /// component is replaced on the first frame.
    /// </summary>
    public float plusScore;
    
    public virtual void Start()
    {
        StartCoroutine_Auto(waveEvent());
    }
    
    public virtual void Update()
    {
        // Tiers are checked from the lowest up, and the first match wins. Point 50 gives 1.1,
        // Point 80 gives 1.2, Point 150 gives 1.3, Point 400 gives 1.4, and anything above 500
        // gives 1.5. Negative Point falls into the first tier.
        if ((SystemScript.Point <= 50))
        {
            plusScore = (1f + 0.1f);
        }
        else
        {
            if ((SystemScript.Point <= 100))
            {
                plusScore = (1f + 0.2f);
            }
            else
            {
                if ((SystemScript.Point <= 200))
                {
                    plusScore = (1f + 0.3f);
                }
                else
                {
                    if ((SystemScript.Point <= 500))
                    {
                        plusScore = (1f + 0.4f);
                    }
                    else
                    {
                        plusScore = (1f + 0.5f);
                    }
                }
            }
        }
    }
    
    public virtual System.Collections.IEnumerator waveEvent()
    {
        // Score is not scaled after this lead-in; the first multiplication waits until the gap
        // after the first five A spawns.
        yield return new WaitForSeconds(10);
        {
            int i = 0;
            while ((i < 5))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyA, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds(Tarn);
        // Scaling happens after the gap and before the group starts. The float product is
        // truncated toward zero: Score 100 with Point 80 becomes 120, Score 7 at 1.1 becomes 7,
        // and a Score of 0 stays 0. Inside checked, a product outside the int range throws
        // OverflowException instead of wrapping.
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 10))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyA, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds(Tarn);
        // Multipliers compound across the 19 steps. At 1.5 every time, Score grows by a factor of
        // about 2,200; at 1.1 every time, by about 6, minus whatever each truncation drops.
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 20))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyA, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds(Tarn);
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 10))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyB, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds(Tarn);
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 20))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyB, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds(Tarn);
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 30))
            {
                // Half spacing: with Second = 1, the 30 C spawns take 15 seconds.
                yield return new WaitForSeconds((Second / 2));
                UnityEngine.Object.Instantiate(EnemyC, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds((Tarn / 2));
        // The gap is halved, but Score is scaled the same way, so shorter pauses do not change how
        // often the multiplier is applied.
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 10))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyD, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds(Tarn);
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 20))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyD, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds(Tarn);
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 10))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyE, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds(Tarn);
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 20))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyE, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds(Tarn);
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 10))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyF, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds(Tarn);
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 20))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyF, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds(Tarn);
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 10))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyG, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds(Tarn);
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 20))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyG, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        // Double gap before the twenty H spawns: with Tarn = 5 the wait is 10 seconds.
        yield return new WaitForSeconds((Tarn * 2));
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 20))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyH, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds((Tarn / 2));
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 10))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyI, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds(Tarn);
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 20))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyI, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds(Tarn);
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 10))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyJ, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds(Tarn);
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 20))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyJ, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        yield return new WaitForSeconds(Tarn);
        SystemScript.Score = checked(((int)((SystemScript.Score * plusScore))));
        {
            int i = 0;
            while ((i < 5))
            {
                yield return new WaitForSeconds(Second);
                UnityEngine.Object.Instantiate(EnemyH, transform.position, transform.rotation);
                yield return new WaitForSeconds(1);
                UnityEngine.Object.Instantiate(EnemyI, transform.position, transform.rotation);
                yield return new WaitForSeconds(1);
                UnityEngine.Object.Instantiate(EnemyJ, transform.position, transform.rotation);
                i = checked((i + 1));
            }
        }
        // A single EnemyK clone is made right after the last J, with no wait before it; the
        // coroutine then ends.
        UnityEngine.Object.Instantiate(EnemyK, transform.position, transform.rotation);
    }
    
    public virtual void Main()
    {
    }
}
