/// <summary>
/// Per-level mission tables, indexed by level number less one (20 levels), and the car prices,
/// indexed by car (4 cars).
/// </summary>
public class Mission
{
    public string defaultString = "Choose a level to start a rescue";

    /// <summary>
    /// This table and the two below each hold 20 entries, one for each of the 20 Level objects that
    /// Scenes.Game builds.
    /// </summary>
    public string[] mision = new string[] {
        "Drive to the injured man and take him to the hospital",
        "A cyclist fell on the bridge: bring him in",
        "Pick up the woman hurt in the market",
        "A worker fell from a ladder: hurry to him",
        "Rescue the driver from the crash on the main road",
        "Reach the boy hurt in the park",
        "An old man fainted at the bus stop",
        "Help the runner who collapsed by the river",
        "A fire left a man hurt: get him out",
        "Bring in the biker hit at the crossroads",
        "A child fell from a tree at the school",
        "Reach the hiker hurt on the hill road",
        "Rescue the man trapped after the storm",
        "A woman slipped at the station: pick her up",
        "Help the builder hurt at the building site",
        "Bring in the fisherman hurt at the harbour",
        "A car hit a wall downtown: rescue the driver",
        "Reach the skater hurt in the square",
        "Rescue the man hurt in the factory",
        "The last call: bring in the victim across the city"
    };

    /// <summary>
    /// Each level adds 5 to the previous one: level n holds 55 + 5n, so level 10 (index 9) gives
    /// 105.
    /// </summary>
    public float[] timeMission = new float[] {
        60, 65, 70, 75, 80, 85, 90, 95, 100, 105,
        110, 115, 120, 125, 130, 135, 140, 145, 150, 155
    };

    /// <summary>
    /// Each level adds 100: level n holds 400 + 100n, so level 1 gives 500 and level 20 gives 2400.
    /// </summary>
    public int[] moneyMission = new int[] {
        500, 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400,
        1500, 1600, 1700, 1800, 1900, 2000, 2100, 2200, 2300, 2400
    };

    /// <summary>
    /// The first car costs 0, and the others grow steeply up to 50000 for the fourth.
    /// </summary>
    public int[] moneyPriceCar = new int[] { 0, 5000, 20000, 50000 };
}
