namespace Suitcase.LibraryPane.TreeView
{
    class NodeMatcher : INodeMatcher
    {
        /* Returns
            1) True for a node that needs to show counts - e.g. SetNode, LibraryNode, SmartSearchNode
            2) False otherwise
        */
        public bool Matches (Node node)
        {
            if (node is SetNode)
                return true;
            if (node is SmartSearchNode)
                return true;
            if (node is LibraryNode)
                return true;
            // The is checks are false for null, so a null node shows no counts; subclasses of
            // these types also match.
            return false;
        }
    }
}
