/*
 * Builds a tree of managers, each keeping a parent link and a child list that is created on the
 * first add and set back to null when the last child leaves. The public Update, Pause, Unpause and
 * Dispose walk the subtree and call the protected hooks that subclasses override. Update runs a
 * node before its children, and Pause and Unpause run children first. Dispose runs the node's own
 * hook before tearing down its children. HasInitialized is true only when the node and every
 * descendant report ready.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This is the base class of the manager hierarchy.
/// </summary>
public class Manager {

    #region -- variables --

    /// <summary>
    /// Set and cleared only by AddChild, RemoveChild and Dispose, which keep it in step with the
    /// parent's list.
    /// </summary>
    protected Manager m_parent = null;
    /// <summary>
    /// Null whenever there are no children, so callers of Children must check for null before
    /// reading Count.
    /// </summary>
    protected List<Manager> m_children = null;

    #endregion -- variables --

    #region -- procedures --

    public Manager() { }

    protected virtual void _Initialize(params object[] param) { }

    protected virtual void _Update(float dt) { }

    protected virtual void _Pause() { }

    protected virtual void _Unpause() { }

    protected virtual void _Dispose() { }

    /// <summary>
    /// The base answer is false, so a subclass that doesn't override this never counts as ready and
    /// keeps every ancestor's HasInitialized false.
    /// </summary>
    protected virtual bool _HasInitialized() { return false; }

    #endregion -- procedures --

    #region -- getters/setters --

    public Manager Parent {
        get {
            return m_parent;
        }
    }

    public List<Manager> Children {
        get {
            return m_children;
        }
    }

    #endregion -- getters/setters --

    #region -- functions --

    public void SetParent(Manager parent) {
        if (parent == null) {
            return;
        }
        // AddChild also detaches this manager from any earlier parent; a null parent is ignored
        // and the current parent stays.
        parent.AddChild(this);
    }

    public bool RemoveParent() {
        if (m_parent == null) {
            return false;
        }
        return m_parent.RemoveChild(this);
    }

    public void AddChild(Manager child) {
        if (child == null) {
            return;
        }
        // A child moved this way is first detached from its old parent.
        child.RemoveParent();
        if (m_children == null) {
            m_children = new List<Manager>();
        }
        child.m_parent = this;
        m_children.Add(child);
    }

    public bool RemoveChild(Manager child) {
        if (child == null) {
            return false;
        }
        if (m_children == null) {
            return false;
        }
        if (!m_children.Contains(child)) {
            return false;
        }
        child.m_parent = null;
        m_children.Remove(child);
        if (m_children.Count == 0) {
            m_children = null;
        }
        return true;
    }

    public void Initialize(params object[] param) {
        _Initialize(param);
    }

    public void Update(float dt) {
        _Update(dt);
        if (m_children != null) {
            // The count is read on each step; the null check guards a child that clears this list
            // while updating.
            for (int i = 0; (m_children != null) && (i < m_children.Count); i++) {
                if (m_children[i] != null) {
                    m_children[i].Update(dt);
                }
            }
        }
    }

    public void Pause() {
        if (m_children != null) {
            for (int i = 0; i < m_children.Count; i++) {
                m_children[i].Pause();
            }
        }
        _Pause();
    }

    public void Unpause() {
        if (m_children != null) {
            for (int i = 0; i < m_children.Count; i++) {
                m_children[i].Unpause();
            }
        }
        _Unpause();
    }

    public void Dispose() {
        _Dispose();
        if (m_children != null) {
            for (int i = 0; i < m_children.Count; i++) {
                // The link is cleared first so the child's own RemoveParent returns false and does
                // not shrink the list this loop is walking.
                m_children[i].m_parent = null;
                m_children[i].Dispose();
            }
        }
        RemoveParent();
        m_children = null;
    }

    /// <summary>
    /// Static pass-throughs to UnityEngine.Object, since a Manager is a plain object without these
    /// methods.
    /// </summary>
    public static void Destroy(Object obj) {
        Object.Destroy(obj);
    }

    public static Object Instantiate(Object original) {
        return Object.Instantiate(original);
    }

    public bool HasInitialized() {
        // Descendants are checked only when this node is ready, so one unready node anywhere below
        // makes the whole subtree report false.
        if (_HasInitialized()) {
            if (m_children != null) {
                for (int i = 0; i < m_children.Count; i++) {
                    if (!m_children[i].HasInitialized()) {
                        return false;
                    }
                }
            }
            return true;
        }
        return false;
    }

    #endregion -- functions --
}
