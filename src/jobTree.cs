/*
 * Keeps job records in an unbalanced binary search tree keyed by sequenceJobNumber, with smaller
 * keys to the left and larger keys to the right. treeSize counts the linked nodes. insert, delete
 * and searchSequenceJobNumber each walk down from root comparing that key, so their cost grows
 * with the tree's depth. delete keeps the ordering by copying the in-order predecessor into a node
 * that has two children. deleteAll empties the tree by deleting every key bottom-up.
 */
using System;
namespace Talrafen;

public class jobTree
{
    public jobTreeNode root;
    /// <summary>
    /// Incremented only when insert links a new node and decremented only when delete finds its
    /// key, so it tracks the number of linked nodes.
    /// </summary>
    int treeSize;

    public jobTree()
    {
        root = null;
        treeSize = 0;
    }

    public int getSize()
    {
        return treeSize;
    }

    public jobTreeNode insert(uint sequenceJobNumber, int jobNumber, int startPage, int endPage, DateTime startTime, DateTime endTime, String[] serialNumbers, int coilSetting)
    {
        jobTreeNode y = root;
        jobTreeNode py = null;
        if (root == null)
        {
            root = new jobTreeNode(sequenceJobNumber, jobNumber, startPage,  endPage, startTime, endTime, serialNumbers, coilSetting);
            treeSize++;
            return root;
        }
        // Walks down to the last node on the search path. py ends as the would-be parent, or as
        // the node with the same key, because an equal key ends the walk.
        while (y != null)
        {
            py = y;
            if (sequenceJobNumber > y.sequenceJobNumber)
                y = y.right;
            else if (sequenceJobNumber < y.sequenceJobNumber)
                y = y.left;
            else
                y = null;
        }

        jobTreeNode node;
        if (sequenceJobNumber > py.sequenceJobNumber)
        {
            treeSize++;
            py.right = node = new jobTreeNode(sequenceJobNumber, jobNumber, startPage, endPage, startTime, endTime, serialNumbers, coilSetting);
            return node;
        }
        if (sequenceJobNumber < py.sequenceJobNumber)
        {
            treeSize++;
            py.left = node = new jobTreeNode(sequenceJobNumber, jobNumber, startPage, endPage, startTime, endTime, serialNumbers, coilSetting);
            return node;
        }
        // Reached only when the key is already present. The new node is returned but not linked
        // in, and the existing record and treeSize stay unchanged.
        return py = new jobTreeNode(sequenceJobNumber, jobNumber, startPage, endPage, startTime, endTime, serialNumbers, coilSetting);

    }

    public void delete(uint sequenceJobNumber)
    {
        jobTreeNode z = root;
        jobTreeNode pz = null;
        jobTreeNode q = null;
        // Finds the node z with the key and its parent pz. If the key is absent, z ends null and
        // the tree is left as it is.
        while (z != null && sequenceJobNumber != z.sequenceJobNumber)
        {
            pz = z;
            if (sequenceJobNumber < z.sequenceJobNumber)
            {
                z = z.left;
            }
            else
            {
                z = z.right;
            }
        }

        q = z;
        if (z != null)
        {
            // q becomes what replaces z under pz: its only child, null for a leaf, or z itself
            // when z has two children.
            if (q.right == null)
                q = q.left;
            else if (q.left == null)
                q = q.right;
            else
            {
                // With two children, the predecessor is the rightmost node of the left subtree.
                // Example: deleting 50 whose left subtree is 30 with right child 40 copies 40's
                // fields into the 50 node and unlinks 40, so keys on each side stay ordered.
                jobTreeNode temp = q.left;
                jobTreeNode ptemp = q;
                while (temp.right != null)
                {
                    ptemp = temp;
                    temp = temp.right;
                }
                q.sequenceJobNumber = temp.sequenceJobNumber;
                q.jobNumber = temp.jobNumber;
                q.startPage = temp.startPage;
                q.endPage = temp.endPage;
                q.startTime = temp.startTime;
                q.endTime = temp.endTime;
                q.serialNumbers = temp.serialNumbers;
                q.coilSetting = temp.coilSetting;

                // If the left child has no right child, it is the predecessor itself, so its left
                // subtree moves up into q's left.
                if (ptemp == q)
                {
                    ptemp.left = temp.left;
                }
                else
                {
                    ptemp.right = temp.left;
                }
            }
            // Relinks z's parent, or the root, to q. In the two-child case q is z, so the link is
            // unchanged.
            if (z == root)
            {
                root = q;
            }
            else if (pz.left == z)
            {
                pz.left = q;
            }
            else
            {
                pz.right = q;
            }
            treeSize--;
        }
        else if (root == null)
        {
            return;
        }
    }

    public jobTreeNode searchSequenceJobNumber(uint sequenceJobNumber)
    {
        jobTreeNode node = root;
        while (node != null)
        {
            if (sequenceJobNumber == node.sequenceJobNumber)
            {
                return node;
            }
            else if (sequenceJobNumber > node.sequenceJobNumber)
            {
                node = node.right;
            }
            else if (sequenceJobNumber < node.sequenceJobNumber)
            {
                node = node.left;
            }
        }
        return node;
    }

    public void inOrderTraversal(jobTreeNode n)
    {
        if (n != null)
        {
            inOrderTraversal(n.left);
            inOrderTraversal(n.right);
        }
    }

    public void preOrderTraversal(jobTreeNode n)
    {
        if (n != null)
        {
            preOrderTraversal(n.left);
            preOrderTraversal(n.right);
        }
    }

    public void postOrderTraversal(jobTreeNode n)
    {
        if (n != null)
        {
            postOrderTraversal(n.left);
            postOrderTraversal(n.right);
        }
    }

    public void deleteAll()
    {
        jobTreeNode node = root;
        deleteAll(root);
        this.treeSize = 0;
    }

    /// <summary>
    /// Both subtrees are gone by the time a node is deleted, so each delete call removes a leaf.
    /// </summary>
    private void deleteAll(jobTreeNode n)
    {
        if (n != null)
        {
            deleteAll(n.left);
            deleteAll(n.right);
            delete(n.sequenceJobNumber);
        }
    }
}
