using System;
using System.Windows.Forms;

namespace Talrafen
{
    /// <summary>
    /// Binary search tree keyed on upper-cased prefixes, so "ab" and "AB" are the same key;
    /// String.Compare orders them with the current culture.
    /// </summary>
    public class serialNumberPrefixTree
    {
        // Root of the tree.
        public serialNumberPrefixNode root;
        /// <summary>
        /// Changes only when a node is actually added or removed, so duplicate inserts and
        /// unmatched deletes leave it unchanged.
        /// </summary>
        private int treeSize;

        //Constructor to set the root as null.
        public serialNumberPrefixTree()
        {
            root = null;
            this.treeSize = 0;
        }

        // Function to return the size of the BST. 
        public int getSize()
        {
            return this.treeSize;
        }

        //Function to insert a new prefix node into the tree.
        //It takes in a prefix value, prefix description value and creates a 
        //node and assigns those references to the it.
        public void insert(String prefix, String toolDescription)
        {
            // Get the root node of the bst.
            serialNumberPrefixNode current = this.root;
            serialNumberPrefixNode parentNode = null;

            if (this.root == null)
            {
                // Keys are stored upper-cased while descriptions are stored as given; a null
                // prefix throws on ToUpper.
                this.root = new serialNumberPrefixNode(prefix.ToUpper(), toolDescription);
                this.treeSize++;
            }
            else
            {
                // Iterative loop to reach the leaf node.
                while (current != null)
                {
                    parentNode = current;

                    // If the new prefix value is greater than the current prefix value, traverse right.
                    if (String.Compare(prefix.ToUpper(), current.prefix.ToUpper()) > 0)
                    {
                        current = current.right;
                    }
                    // If the new prefix value is smaller than the current prefix value, traverse left.
                    else if (String.Compare(prefix.ToUpper(), current.prefix.ToUpper()) < 0)
                    {
                        current = current.left;
                    }
                    else
                    {
                        // An equal key ends the walk with parentNode on the match, so neither
                        // branch below adds a node and the existing description is kept.
                        current = null;
                    }
                }

                //Determine if the node is to the right or the left of the leaf node.
                if (String.Compare(prefix.ToUpper(), parentNode.prefix.ToUpper()) > 0)
                {
                    parentNode.right = new serialNumberPrefixNode(prefix.ToUpper(), toolDescription);
                    this.treeSize++;
                }
                else if (String.Compare(prefix.ToUpper(), parentNode.prefix.ToUpper()) < 0)
                {
                    parentNode.left = new serialNumberPrefixNode(prefix.ToUpper(), toolDescription);
                    this.treeSize++;
                }
                
            }
        }

        //Function to delete a node.
        //It takes in a prefix description value 
        //Compare its value against possible deletable nodes.
        //Once found, it deletes it, else it does nothing.
        public void delete(String prefix)
        {

            serialNumberPrefixNode current = this.root;
            serialNumberPrefixNode parentNode = null;
            serialNumberPrefixNode nodePtr = null;

            // Traverse and find the location of parent node and node to be deleted.
            while ((current != null) && (String.Compare(prefix.ToUpper(), current.prefix.ToUpper()) != 0))
            {
                parentNode = current;

                if (String.Compare(prefix.ToUpper(), current.prefix.ToUpper()) < 0)
                {
                    current = current.left;
                }
                else
                {
                    current = current.right;
                }
            }

            nodePtr = current;

            if (current != null)
            {
                // 1: Node to be deleted has no right child.
                if (nodePtr.right == null)
                {
                    // With no right child the left child takes this node's place; for a leaf that
                    // is null, which simply unlinks it.
                    nodePtr = nodePtr.left;
                }
                // 2: Node to be deleted has only a right child.
                else if (nodePtr.left == null)
                {
                    nodePtr = nodePtr.right;
                }
                // 3: Node to be deleted has right and left child.
                else
                {
                    // With two children, the largest key in the left subtree takes this node's
                    // place, so every key on the left stays smaller and every key on the right
                    // stays larger.
                    serialNumberPrefixNode successorNode = nodePtr.left;
                    serialNumberPrefixNode leftMostRightSubTreeParent = nodePtr;

                    // Iterative loop to find right-most node in left subtree.
                    while (successorNode.right != null)
                    {
                        leftMostRightSubTreeParent = successorNode;
                        successorNode = successorNode.right;
                    }

                    // Replace node to be deleted with right-most node in left sub tree.
                    nodePtr.prefix = successorNode.prefix.ToUpper();
                    // Only the key and description are copied, so this node stays in place and
                    // nodePtr still equals current when it is relinked below.
                    nodePtr.toolDescription = successorNode.toolDescription;

                    // Delete right-most node in LST.
                    if (leftMostRightSubTreeParent == nodePtr)
                        leftMostRightSubTreeParent.left = successorNode.left;
                    else
                        leftMostRightSubTreeParent.right = successorNode.left;
                }

                // Link the replacement node to the parent of the deleted node.
                if (current == this.root)
                {
                    this.root = nodePtr;
                }
                else if (parentNode.left == current)
                {
                    parentNode.left = nodePtr;
                }
                else
                {
                    parentNode.right = nodePtr;
                }

                // Reached only when a node matched, so deleting a missing prefix leaves the size
                // unchanged.
                this.treeSize--;
            }
        }

        // Function to search for a value in the BST
        public serialNumberPrefixNode search(String prefix)
        {
            // Get root node.
            serialNumberPrefixNode current = this.root;

            // Loop down the Tree.
            while (current != null)
            {
                // Return node if prefix value match.
                if (String.Compare(prefix.ToUpper(), current.prefix.ToUpper()) == 0)
                {
                    return current;
                }
                // If prefix is greater than current node value, traverse right.
                else if (String.Compare(prefix.ToUpper(), current.prefix.ToUpper()) > 0)
                {
                    current = current.right;
                }
                // If prefix is smaller than current node value, traverse left.
                else if (String.Compare(prefix.ToUpper(), current.prefix.ToUpper()) < 0)
                {
                    current = current.left;
                }
            }
            // Null here means no key matched.
            return current;
        }

        public void inOrderTraversal(serialNumberPrefixNode n)
        {
            if (n != null)
            {
                inOrderTraversal(n.left);
                inOrderTraversal(n.right);
            }
        }

        public void preOrderTraversal(serialNumberPrefixNode n)
        {
            if (n != null)
            {
                preOrderTraversal(n.left);
                preOrderTraversal(n.right);
            }
        }

        public void postOrderTraversal(serialNumberPrefixNode n)
        {
            if (n != null)
            {
                postOrderTraversal(n.left);
                postOrderTraversal(n.right);
            }
        }

        //Function to delete all the nodes.
        public void deleteAll()
        {
            deleteAll(this.root);
            this.treeSize = 0;
        }

        // Function to delete all the nodes. 
        private void deleteAll(serialNumberPrefixNode n)
        {
            if (n != null)
            {
                deleteAll(n.left);
                deleteAll(n.right);
                // Both subtrees are already gone, so n is a leaf and delete only unlinks it,
                // though each call walks down again from the root.
                delete(n.prefix);
            }
        }
    }
}
