/*
 * Builds the demo's data files: Main writes default saved progress and options, then lays out four
 * levels with Level and writes each through Data.Write as binary-serialized arrays. A Level fills
 * every array slot with a default object first. Its constructor then places the tiles, walls and
 * path nodes, and the Add methods append objects at running counters. Write must come after all
 * additions, since it writes each array whole, unused slots included.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Core_Fighter;
using Game_Objects;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Primitives;

// The demo's levels are rows of 512-pixel station tiles, drawn centred on their positions, with a wall
// box along the top and bottom of each tile and one across each end. Everything sits far from the
// origin: the game's empty collision boxes are zero-sized rects at (0, 0).
class Level
{
    /// <summary>
    /// Tile is both a tile's side and the spacing between tile centres; OriginX and OriginY shift
    /// every level-relative point.
    /// </summary>
    const float Tile = 512, Wall = 40, OriginX = 2000, OriginY = 2000;

    public StartObject[] Starts = new StartObject[2];
    public ImmobileObject[] Immobiles = new ImmobileObject[400];
    public EnemyObject[] Enemies = new EnemyObject[150];
    public AllyObject[] Allies = new AllyObject[5];
    public NodeObject[] Nodes = new NodeObject[400];
    public Rect[] Boxes = new Rect[500];
    public Rect[] Triggers = new Rect[50];
    /// <summary>
    /// Next free index in Immobiles, Enemies, Boxes and Triggers: each Add call uses it and then
    /// increments it, so adding past an array's length throws IndexOutOfRangeException. Starts,
    /// Allies and Nodes are filled by index instead.
    /// </summary>
    int immobiles, enemies, boxes, triggers;

    public Level(string[] tiles)
    {
        for (int i = 0; i < 400; i++) { Immobiles[i] = new ImmobileObject(); Nodes[i] = new NodeObject(); }
        for (int i = 0; i < 150; i++) Enemies[i] = new EnemyObject();
        for (int i = 0; i < 5; i++) Allies[i] = new AllyObject();
        for (int i = 0; i < 500; i++) Boxes[i] = new Rect();
        for (int i = 0; i < 50; i++) Triggers[i] = new Rect();
        Starts[0] = new StartObject(null, At(0, 0), 0, 0, "player1");
        Starts[1] = new StartObject(null, At(0, 60), 0, 1, "player2");

        // Tile t is centred at At(512t, 0). For example, tile 2 is centred at x 3024 and spans x
        // 2768 to 3280, its top wall starts at (2768, 1744) and its bottom wall at y 2216.
        for (int t = 0; t < tiles.Length; t++)
        {
            AddImmobile(tiles[t], At(t * Tile, 0));
            AddBox(At(t * Tile - Tile / 2, -Tile / 2), Wall, Tile);
            AddBox(At(t * Tile - Tile / 2, Tile / 2 - Wall), Wall, Tile);
            // The node index equals the tile index and replaces the default node. Slot 2 links to
            // the previous tile and slot 3 to the next, so the first and last nodes have one
            // neighbour each.
            Nodes[t] = new NodeObject(null, At(t * Tile, 0), t, "node");
            if (t > 0) Nodes[t].SetAdjacentNode(2, t - 1);
            if (t < tiles.Length - 1) Nodes[t].SetAdjacentNode(3, t + 1);
        }
        // The end boxes are 512 tall and 40 wide: the left one spans x 1704 to 1744, just outside
        // the first tile, and the right one starts at the last tile's right edge.
        AddBox(At(-Tile / 2 - Wall, -Tile / 2), Tile, Wall);
        AddBox(At(tiles.Length * Tile - Tile / 2, -Tile / 2), Tile, Wall);
    }

    /// <summary>
    /// Converts level-relative coordinates to world ones, so At(0, 60) is (2000, 2060).
    /// </summary>
    public static Vector2 At(float x, float y)
    {
        return new Vector2(OriginX + x, OriginY + y);
    }

    /// <summary>
    /// Returns the new index, which is also passed as the object's own index, so triggers can link
    /// to it.
    /// </summary>
    public int AddImmobile(string type, Vector2 position)
    {
        Immobiles[immobiles] = new ImmobileObject(null, position, 0, immobiles, type, 101);
        return immobiles++;
    }

    /// <summary>
    /// Takes an absolute top-left, unlike AddTrigger and AddEnemy, which take level-relative x and
    /// y.
    /// </summary>
    public int AddBox(Vector2 topLeft, float height, float width)
    {
        Boxes[boxes] = new Rect(topLeft, height, width);
        return boxes++;
    }

    /// <summary>
    /// Returns the Rect so the caller can set further links on it.
    /// </summary>
    public Rect AddTrigger(int code, float x, float y, float height, float width)
    {
        Rect trigger = Triggers[triggers++] = new Rect(At(x, y), height, width);
        trigger.LinkedTo = code;
        return trigger;
    }

    public void AddEnemy(string type, float x, float y)
    {
        Enemies[enemies] = new EnemyObject(null, At(x, y), 0, 0, enemies, type);
        enemies++;
    }

    /// <summary>
    /// Writes seven files named by level number, such as l1_nodeObjects.bin for level 1.
    /// </summary>
    public void Write(string folder, int number)
    {
        Data.Write(folder, "l" + number + "_startObjects.bin", Starts);
        Data.Write(folder, "l" + number + "_immobileObjects.bin", Immobiles);
        Data.Write(folder, "l" + number + "_enemyObjects.bin", Enemies);
        Data.Write(folder, "l" + number + "_allyObjects.bin", Allies);
        Data.Write(folder, "l" + number + "_nodeObjects.bin", Nodes);
        Data.Write(folder, "l" + number + "_collisionObjects.bin", Boxes);
        Data.Write(folder, "l" + number + "_triggerObjects.bin", Triggers);
    }
}

static class Data
{
    /// <summary>
    /// File.Create replaces any existing file, and the using block closes the stream even if
    /// serialization throws.
    /// </summary>
    public static void Write(string folder, string name, object graph)
    {
        using (FileStream stream = File.Create(Path.Combine(folder, name)))
            new BinaryFormatter { SurrogateSelector = Vector2Surrogate.Selector }.Serialize(stream, graph);
    }

    static void Main(string[] args)
    {
        // The first argument names the output folder, and "Data" is the default. CreateDirectory
        // does nothing if the folder exists.
        string folder = args.Length > 0 ? args[0] : "Data";
        Directory.CreateDirectory(folder);

        // These two files hold bare strings rather than objects.
        Write(folder, "savedlevel.bin", "777");
        Write(folder, "savedclass.bin", "MEDIUM FIGHTER");
        Write(folder, "optionssaved.bin", new OptionsSave
        {
            playerWeaponDifficultyMultiplier = 1f, playerDefenseDifficultyMultiplier = 1f,
            musicVolume = 1, sfxVolume = 1,
            upKey = Keys.W, downKey = Keys.S, leftKey = Keys.A, rightKey = Keys.D,
            cloakKey = Keys.LeftControl, speedKey = Keys.LeftShift
        });

        // Level 1, the tutorial: movement (80) and weapons (81) messages, a refit port (1) with its
        // message (82), a terminal (83, 3) whose switch (5) opens the door, a schematic computer
        // (4, 12) behind it, robots in the rooms, and the exit (50).
        Level one = new Level(new[] { "room_leftright", "corridor_horizontal", "room_leftright", "room_leftright",
            "room_updown_rightdoor", "room_leftright", "room_leftright", "corridor_end_right" });
        one.AddTrigger(80, -200, -200, 400, 120);
        one.AddTrigger(81, 300, -200, 400, 120);
        one.AddTrigger(82, 760, -200, 400, 100);
        one.AddImmobile("refit_port", Level.At(1024, 0));
        one.AddTrigger(1, 964, -60, 120, 120);
        one.AddTrigger(83, 1300, -200, 400, 100);
        int terminal = one.AddImmobile("computer_port", Level.At(1620, -150));
        // At 432 tall the door spans world y 1784 to 2216, filling the gap between the inner faces
        // of the top and bottom walls, at x 4280 in the fifth tile.
        int door = one.AddBox(Level.At(2280, -216), 432, 40);
        // The switch shares its square with trigger 3 and links to tile 4, the terminal and the
        // door by index.
        Rect doorSwitch = one.AddTrigger(5, 1560, -200, 120, 120);
        doorSwitch.TileLinkedTo = 4;
        doorSwitch.EffectLinkedTo = terminal;
        doorSwitch.BoxLinkedTo = door;
        one.AddTrigger(3, 1560, -200, 120, 120);
        int schematic = one.AddImmobile("computer_port", Level.At(2620, -150));
        // Triggers 12 and 4 share one square in front of the schematic computer.
        one.AddTrigger(12, 2560, -200, 120, 120).EffectLinkedTo = schematic;
        one.AddTrigger(4, 2560, -200, 120, 120);
        one.AddEnemy("melee_robot", 1150, 120);
        one.AddEnemy("light_robot", 2700, 100);
        one.AddEnemy("light_robot", 3000, -100);
        one.AddEnemy("medium_robot", 3100, 100);
        // The exit lies in the last tile, which is centred at 3584.
        one.AddTrigger(50, 3440, -200, 400, 120);
        one.Write(folder, 1);

        // Level 2, JUNCTION; level 3, GAUNTLET; level 4, WINDOW SHOPPING, whose exit (53) ends the demo.
        // Each is a tile longer than the one before, so that no exit lies where the next level has a
        // trigger: the game checks the triggers of a new level once with the ship's old bounds.
        string[] enemyTypes = { "light_robot", "medium_robot", "heavy_robot", "melee_robot" };
        int[] exits = { 51, 52, 53 };
        for (int n = 2; n <= 4; n++)
        {
            // There are n + 4 tiles, so 6, 7 and 8. For n = 2 the tiles are room_leftright,
            // corridor_horizontal, room_updown, room_leftright, corridor_horizontal and
            // corridor_end_right.
            string[] tiles = new string[n + 4];
            for (int t = 0; t < tiles.Length; t++)
                tiles[t] = t == tiles.Length - 1 ? "corridor_end_right" : t % 3 == 1 ? "corridor_horizontal" : t % 3 == 2 ? "room_updown" : "room_leftright";
            Level level = new Level(tiles);
            // Gives 2 + n enemies 350 apart from x 900, with types cycling and y alternating. For
            // n = 4, e = 5 gives a medium_robot at (2650, -120).
            for (int e = 0; e < 2 + n; e++)
                level.AddEnemy(enemyTypes[e % enemyTypes.Length], 900 + e * 350, e % 2 == 0 ? 120 : -120);
            level.AddImmobile("refit_port", Level.At(1536, 0));
            level.AddTrigger(1, 1476, -60, 120, 120);
            // The exit sits 160 left of the last tile's centre, at x 2400, 2912 and 3424 for n =
            // 2, 3 and 4.
            level.AddTrigger(exits[n - 2], (tiles.Length - 1) * 512 - 160, -200, 400, 120);
            level.Write(folder, n);
        }
    }
}
