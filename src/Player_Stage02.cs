/*
 * Picks a chain of neighbouring Enemy_Stage02 objects, sums their numbers into number1, and can
 * draw a hint line through them. Start schedules RandomNumber after three seconds and starts
 * RandomNumberUpdate. Every 0.2 s that coroutine extends the chain by one step along
 * nearestBrothers until n steps are done. It restarts the selection through RandomNumber when
 * neighbours drift apart or one becomes inactive. FixedUpdate copies the chain positions into a
 * LineRenderer while enableHintLine is set, and DrawHintLine sets that flag by spending a hint
 * count stored in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player_Stage02 : MonoBehaviour
{
    /// <summary>
    /// 可消除的数字1。
    /// </summary>
    [HideInInspector] public float number1;
    /// <summary>
    /// 可消除的数字2。
    /// </summary>
    [HideInInspector] public float number2;
    /// <summary>
    /// 计时器。
    /// </summary>
    public float timer;
    /// <summary>
    /// 画线预制体。
    /// </summary>
    public LineRenderer hintLinePrefab;
    /// <summary>
    /// 画线的生成体。
    /// </summary>
    private LineRenderer hintLineInstance;
    /// <summary>
    /// 是否启用虚线以显示相连的敌人。
    /// </summary>
    [HideInInspector] public bool enableHintLine;
    /// <summary>
    /// 当前炼金提示玩家已有的次数。
    /// </summary>
    [HideInInspector] public int hintLineCount;
    /// <summary>
    /// 场景内的所有敌人。
    /// </summary>
    [HideInInspector] public GameObject[] enemies;
    /// <summary>
    /// 随机选取的一个敌人，用于遍历求和。
    /// </summary>
    private Enemy_Stage02 randomEnemy;
    private Enemy_Stage02 lastRandomEnemy;
    /// <summary>
    /// 用于遍历求和的敌人池。
    /// </summary>
    public List<Enemy_Stage02> enemiesToSum;
    /// <summary>
    /// 取随机次数。
    /// </summary>
    private int n;
    /// <summary>
    /// 遍历次数。
    /// </summary>
    private int m;
    /// <summary>
    /// 要求和的几个敌人的数值和。
    /// </summary>
    private float sum;


    void Start()
    {
        hintLineInstance = Instantiate(hintLinePrefab) as LineRenderer;

        //开始游戏后先等3秒，预生成求和数字。
        Invoke("RandomNumber", 3.0f);
        // The coroutine runs from now on but does nothing until RandomNumber assigns randomEnemy,
        // because a null randomEnemy is skipped.
        StartCoroutine(RandomNumberUpdate());

        // GetInt returns 0 for a missing key, so a first run takes this branch and seeds the hint
        // count and record time.
        if (PlayerPrefs.GetInt("BeginnerMarker") == 0)
        {
            PlayerPrefs.SetInt("HintLineCount_Stage02", 0);
            PlayerPrefs.SetInt("BeginnerMarker", 1);
            PlayerPrefs.SetFloat("RecordTime_Stage02", 1000000000000);
        }

        hintLineCount = PlayerPrefs.GetInt("HintLineCount_Stage02");
    }

    /// <summary>
    /// 用来对上架账号进行重置。
    /// </summary>
    public void ResetToBeginner()
    {
        // Clearing BeginnerMarker makes the next Start rerun the first-run branch.
        PlayerPrefs.SetInt("HintLineCount_Stage02", 0);
        PlayerPrefs.SetInt("BeginnerMarker", 0);
        PlayerPrefs.SetFloat("RecordTime_Stage02", 1000000000000);
        PlayerPrefs.SetFloat("Record", 0);

        Debug.Log("重置");
    }

    /// <summary>
    /// 开启一次炼金提示（在5A可用）。画线功能。
    /// </summary>
    /// <param name="free">是否是免费提示。</param>
    public void DrawHintLine(bool free = false)
    {
        // A line needs at least two chain members.
        if (enemiesToSum.Count <= 1)
        {
            return;
        }
        // While a hint is already showing, nothing is spent.
        if (enableHintLine)
        {
            return;
        }
        // A free hint adds one so the decrement below nets zero. For example, a count of 0 becomes
        // 1 and then 0 again, and the line is still enabled.
        if (free)
        {
            hintLineCount += 1;
        }
        if (hintLineCount <= 0)
        {
            return;
        }
        enableHintLine = true;
        hintLineCount -= 1;
        hintLineCount = Mathf.Clamp(hintLineCount, 0, 99);
        // The spent count is saved at once.
        PlayerPrefs.SetInt("HintLineCount_Stage02", hintLineCount);

        //重新从PlayerPrefs获取，防止已经消耗的炼金起始又重新再获得了。
        hintLineCount = PlayerPrefs.GetInt("HintLineCount_Stage02");
    }

    void FixedUpdate()
    {
        //计时器。
        timer += Time.deltaTime;
        timer = Mathf.Clamp(timer, 0, Mathf.Infinity);

        //根据那几个敌人的位置实施连线。
        for (int i = 0; i < enemiesToSum.Count; i++)
        {
            if (i > 0)
            {
                // Debug.DrawLine only appears in the editor views, not in game output.
                Debug.DrawLine(enemiesToSum[i - 1].tsm.position, enemiesToSum[i].tsm.position);
            }
        }

        // The hint turns itself off once the chain shrinks, for example after RandomNumber clears
        // the list.
        if (enemiesToSum.Count <= 1)
        {
            enableHintLine = false;
        }
        if (enableHintLine)
        {
            hintLineInstance.enabled = true;
            // The vertex count matches the chain length, and positions are rewritten every physics
            // step, so the line follows moving enemies.
            hintLineInstance.SetVertexCount(enemiesToSum.Count);
            for (int i = 0; i < enemiesToSum.Count; i++)
            {
                hintLineInstance.SetPosition(i, enemiesToSum[i].tsm.position);
            }
        }
        else
        {
            hintLineInstance.enabled = false;
        }
    }

    /// <summary>
    /// 随机几个要生成求和的数字。
    /// </summary>
    public void RandomNumber()
    {
        enemies = GameObject.FindGameObjectsWithTag("Enemy");

        //随机抓取一个敌人作为单个锚点。
        randomEnemy = null;
        if (enemies.Length > 0)
        {
            // The integer overload of Random.Range excludes its maximum, so the index always falls
            // inside the array.
            randomEnemy = enemies[Random.Range(0, enemies.Length)].GetComponent<Enemy_Stage02>();
        }
        enemiesToSum.Clear();

        number1 = 0;

        //随机次数。
        m = 0;
        // n is 3, 4 or 5. Each step adds at most one enemy, so the chain holds at most n members.
        n = Random.Range(3, 6);

    }

    /// <summary>
    /// 每0.2秒执行一次随机数字操控。
    /// </summary>
    IEnumerator RandomNumberUpdate()
    {
        while (true)
        {
            if (randomEnemy)
            {
                // Only one step runs per tick, so a chain with n = 4 takes about 0.8 s to build.
                if (m < n)
                {
                    Debug.Log("开始遍历求和，第" + m + "遍");

                    // randomEnemy ends up as the last neighbour not yet in the chain. If every
                    // neighbour is already in the chain, randomEnemy keeps its value, and the
                    // check below adds nothing.
                    foreach (var randomEnemyNearestBrother in randomEnemy.nearestBrothers)
                    {
                        if (!enemiesToSum.Contains(randomEnemyNearestBrother))
                        {
                            randomEnemy = randomEnemyNearestBrother;
                        }
                    }
                    if (!enemiesToSum.Contains(randomEnemy))
                    {
                        enemiesToSum.Add(randomEnemy);
                    }

                    Debug.Log("当前遍历：敌人(" + randomEnemy.name + ")");

                    // The sum is rebuilt from the whole chain each step rather than accumulated.
                    sum = 0;
                    foreach (var enemyToSum in enemiesToSum)
                    {
                        sum += enemyToSum.number;
                    }
                    number1 = sum;

                    //遍历次数+1。
                    m += 1;
                }

                if (enemiesToSum.Count > 1)
                {
                    for (int i = 0; i < enemiesToSum.Count; i++)
                    {
                        if (i > 0)
                        {
                            //如果用来求和的那几个敌人之间的距离，大于了nearestBrotherRadio（我设置是0.69），就重新刷新。
                            if (Vector3.Distance(enemiesToSum[i - 1].tsm.position, enemiesToSum[i].tsm.position) > enemiesToSum[i].nearestBrotherRadio)
                            {
                                // RandomNumber empties the chain, so the check against inactive
                                // members below is skipped this tick.
                                RandomNumber();

                                Debug.Log("检测用于求和的那几个敌人的距离，如果大于nearestBrotherRadio(预设0.69)，就重新刷新");

                                break;
                            }
                        }
                    }
                }

                if (enemiesToSum.Count > 1)
                {
                    foreach (var enemyToSum in enemiesToSum)
                    {
                        if (!enemyToSum.go.activeSelf)
                        {
                            //如果正在用于求和的敌人已经被消除了，就重新刷新。
                            RandomNumber();

                            Debug.Log("如果正在用于求和的敌人已经被消除了，就重新刷新");

                            // The break is needed because RandomNumber clears the list being
                            // enumerated, and continuing the foreach would throw.
                            break;
                        }
                    }
                }
            }

            yield return new WaitForSeconds(0.2f);
        }
    }
}
