/*
 * Spawns traffic and animal prefabs from Resources on a one-second timer, at lane transforms
 * chosen by ModeSelection.gameMode. Each tick advances enemyCountDown. Ticks that equal entries in
 * enemyTimerIntervals spawn a car, and in endlessOneWay two of those entries also spawn a row of
 * heavy traffic. Each spawn raises the static totalCarsOnStage and marks a slot in filledPos, then
 * passes the slot index to the spawned script so it can clear the slot and lower the count when
 * removed.
 */
using UnityEngine;

public class AiSpawner : MonoBehaviour
{
    public Transform[] pos;
    public Transform[] posTwoWay; //== two way traffic
    public Transform[] posTwoWayOpp; // opposite traffic cars
    public Transform[] posHeavyTraffic;
    public Transform[] posBus;
    public Transform[] posAnimal;
    /// <summary>
    /// Lane occupancy flags: spawnCar sets indices from pos and spawnTraffic sets 12 to 15, so at
    /// least 16 entries are needed.
    /// </summary>
    public bool[] filledPos;
    private int enemyCountDown;
    /// <summary>
    /// Tick counts that trigger spawning; indices 0 to 10 are read, so at least 11 entries are
    /// needed.
    /// </summary>
    public int[] enemyTimerIntervals;
    private Vector3 posMe;
    private Vector3 posMe2;
    private Vector3 posMe3;
    private Vector3 posMe4;
    public static int myRandomPos;
    public static int myRandomPosBus;
    public static int myRandomPosAnimal;
    public static AiSpawner mee;
    public static int totalCarsOnStage;

    int oppositeChance;
    int busChances;
    void Start()
    {
        mee = this;
        enemyCountDown = 0;
        // EnemyOnAttack runs once per second, starting one second after Start.
        InvokeRepeating("EnemyOnAttack", 1f, 1f);
        totalCarsOnStage = 0;
        myRandomPos = 0;
        myRandomPosAnimal = 0;
    }

    void EnemyOnAttack()
    {
        enemyCountDown++;
        CheckForCarEntry();
    }

    void OnGUI()
    {
    }

    void CheckForCarEntry()
    {
        // Entries 3 and 6 are also in the spawnCar test below, so in endlessOneWay those ticks
        // spawn heavy traffic and a regular car.
        if (enemyCountDown == enemyTimerIntervals[3] || enemyCountDown == enemyTimerIntervals[6])
        {
            if (ModeSelection.gameMode == "endlessOneWay")
            {
                spawnTraffic();
            }
        }
        if (enemyCountDown == enemyTimerIntervals[0] || enemyCountDown == enemyTimerIntervals[1] || enemyCountDown == enemyTimerIntervals[2] || enemyCountDown == enemyTimerIntervals[3] || enemyCountDown == enemyTimerIntervals[4] || enemyCountDown == enemyTimerIntervals[5] || enemyCountDown == enemyTimerIntervals[6] || enemyCountDown == enemyTimerIntervals[7] || enemyCountDown == enemyTimerIntervals[8] || enemyCountDown == enemyTimerIntervals[9] || enemyCountDown == enemyTimerIntervals[9] || enemyCountDown == enemyTimerIntervals[10])
        {
            spawnCar();
        }
        // Example: with last entry 20, tick 21 resets the count to 0 after the checks, so the next
        // tick is 1.
        if (enemyCountDown > (enemyTimerIntervals[enemyTimerIntervals.Length - 1]))
        {
            enemyCountDown = 0;
        }
    }



    void spawnTraffic()
    {
        posMe = posHeavyTraffic[0].transform.position;
        GameObject newEnemy6 = (GameObject)Instantiate(Resources.Load("AI4"), posMe, Quaternion.AngleAxis(0, new Vector3(0, 180, 0)));
        totalCarsOnStage++;

        posMe = posHeavyTraffic[1].transform.position;
        GameObject newEnemy7 = (GameObject)Instantiate(Resources.Load("AI2"), posMe, Quaternion.AngleAxis(0, new Vector3(0, 180, 0)));
        totalCarsOnStage++;

        posMe = posHeavyTraffic[2].transform.position;
        GameObject newEnemy8 = (GameObject)Instantiate(Resources.Load("AI4"), posMe, Quaternion.AngleAxis(0, new Vector3(0, 180, 0)));
        totalCarsOnStage++;

        posMe = posHeavyTraffic[3].transform.position;
        GameObject newEnemy9 = (GameObject)Instantiate(Resources.Load("AI2"), posMe, Quaternion.AngleAxis(0, new Vector3(0, 180, 0)));
        totalCarsOnStage++;

        filledPos[12] = true;
        filledPos[13] = true;
        filledPos[14] = true;
        filledPos[15] = true;

        // Unity adds a (Clone) suffix to instance names, so this passes when AI2 loaded; the
        // prefabs must carry AICar4 and AICar2.
        if (newEnemy7.name == "AI2(Clone)")
        {
            newEnemy6.GetComponent<AICar4>().filledpos = 12;
            newEnemy7.GetComponent<AICar2>().filledpos = 13;
            newEnemy8.GetComponent<AICar4>().filledpos = 14;
            newEnemy9.GetComponent<AICar2>().filledpos = 15;
        }
    }

    void spawnCar()
    {
        // The index steps through pos and wraps. Example: with four entries it goes 1, 2, 3, 0, so
        // the first call uses 1.
        myRandomPos++;
        myRandomPosAnimal++;
        myRandomPosAnimal = UnityEngine.Random.Range(0, posAnimal.Length);
        if (myRandomPos >= pos.Length)
        {
            myRandomPos = 0;
        }

        if (myRandomPosAnimal >= posAnimal.Length)
        {
            myRandomPosAnimal = 0;
        }

        // Both chances are 0 to 3; the bus spawns only on 2, about one call in four.
        oppositeChance = UnityEngine.Random.Range(0, 4);
        busChances = UnityEngine.Random.Range(0, 4);
        myRandomPosBus = UnityEngine.Random.Range(0, posBus.Length);
        filledPos[myRandomPos] = true;

        posMe3 = posBus[myRandomPosBus].transform.position;

        if (ModeSelection.gameMode == "endlessOneWay" || ModeSelection.gameMode == "onOnOne" && ModeSelection.gameMode != "animalMode")
        {
            posMe = pos[myRandomPos].transform.position;
        }

        if (ModeSelection.gameMode == "endlessTwoWay" && ModeSelection.gameMode != "animalMode")
        {
            posMe = posTwoWay[myRandomPos].transform.position;
            // Both two-way arrays are indexed by the pos counter, so each needs at least
            // pos.Length entries.
            posMe2 = posTwoWayOpp[myRandomPos].transform.position;
        }

        // The test accepts every value Range(0, 4) returns, so in endlessTwoWay an opposite-lane
        // AI3 spawns on each call.
        if (oppositeChance == 2 || oppositeChance == 3 || oppositeChance == 1 || oppositeChance == 0)
        {
            if (ModeSelection.gameMode == "endlessTwoWay" && ModeSelection.gameMode != "animalMode")
            {
                Instantiate(Resources.Load("AI3"), posMe2, Quaternion.AngleAxis(180, new Vector3(0, 180f, 0)));
                totalCarsOnStage++;
            }
        }

        if (ModeSelection.gameMode != "animalMode")
        {
            GameObject newEnemy4 = (GameObject)Instantiate(Resources.Load("AI2"), posMe, Quaternion.AngleAxis(0, new Vector3(0, 180, 0)));
            totalCarsOnStage++;

            if (busChances == 2)
            {
                Instantiate(Resources.Load("AI4"), posMe3, Quaternion.AngleAxis(0, new Vector3(0, 180f, 0)));
                totalCarsOnStage++;
            }

            if (newEnemy4.name == "AI2(Clone)")
            {
                newEnemy4.GetComponent<AICar2>().filledpos = myRandomPos;
            }
        }

        if (ModeSelection.gameMode == "animalMode")
        {
            posMe4 = posAnimal[myRandomPosAnimal].transform.position;
            GameObject animal = (GameObject)Instantiate(Resources.Load("AI5"), posMe4, Quaternion.AngleAxis(0f, new Vector3(0, 180, 0)));
            totalCarsOnStage++;
            // The animal receives myRandomPos, the slot marked above, not its animal position
            // index.
            animal.GetComponent<AICar5>().filledpos = myRandomPos;
        }
    }
}
