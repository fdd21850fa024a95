/// <summary>
/// Stores a dialogue tree as up to 300 nodes, each an NPC line with five reply slots whose matching
/// entries give the next node's index.
/// </summary>
public class ConversationNode
{
    public string ScriptToActivate;
    public string NPCstring;
    public string[] playerResponse = new string[5];
    public int[] responseGoesToNode = new int[5];
    public ConversationNode() { }
}

public class Conversation
{
    public int playerResponse;
    public int currentNode;
    public ConversationNode[] nodes = new ConversationNode[300];

    public Conversation()
    {
        playerResponse = -1;
    }

    public void GetPlayerResponse()
    {
        // -1 means no reply has been chosen, so currentNode stays where it is.
        if (playerResponse != -1)
        {
            currentNode = nodes[currentNode].responseGoesToNode[playerResponse];
        }
    }
}
