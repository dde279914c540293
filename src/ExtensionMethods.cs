/*
 * Extension helpers that find components by tag, or among descendants while skipping the transform
 * itself, and that pick a touch by finger ID.
 */
using UnityEngine;
using System.Collections.Generic;

public static class ExtensionMethods
{
    /// <summary>
    /// Returns the first match in GetComponentsInChildren order, which can be trans itself, or null
    /// when no component has the tag.
    /// </summary>
    public static T GetComponentInChildWihtTag<T>(this Transform trans, string tag) where T : Component
    {
        T[] components = trans.GetComponentsInChildren<T>();

        for (int i = 0; i < components.Length; i++)
        {
            if (components[i].tag == tag)
            {
                return components[i];
            }
        }

        return null;
    }

    public static T GetComponentInJustChildren<T>(this Transform trans) where T : Component
    {
        // Returns T from the first entry that is not trans, which is its first active child,
        // possibly null; no further children are searched.
        Transform[] components = trans.GetComponentsInChildren<Transform>();

        for (int i = 0; i < components.Length; i++)
        {
            if (components[i] != trans)
            {
                return components[i].GetComponent<T>();
            }
        }

        return null;
    }

    public static T[] GetComponentsInJustChildren<T>(this Transform trans) where T : Component
    {
        // Keeps every T except one on trans itself, so deeper descendants are included as well as
        // direct children.
        T[] components = trans.GetComponentsInChildren<T>();
        List<T> result = new List<T>();

        for (int i = 0; i < components.Length; i++)
        {
            if (components[i].transform != trans)
            {
                result.Add(components[i]);
            }
        }

        return result.ToArray();
    }

    public static T[] GetComponentsInChildWihtTag<T>(this Transform trans, string tag) where T : Component
    {
        // Unlike the single version, this collects all matches, trans itself included when tagged.
        T[] components = trans.GetComponentsInChildren<T>();
        List<T> filteredComponents = new List<T>();

        for (int i = 0; i < components.Length; i++)
        {
            if (components[i].tag == tag)
            {
                filteredComponents.Add(components[i]);
            }
        }

        return filteredComponents.ToArray();
    }

    public static Touch GetTouchWithID(this Touch[] touches, int fingerID)
    {
        for (int i = 0; i < touches.Length; i++)
        {
            if (touches[i].fingerId == fingerID)
            {
                return touches[i];
            }
        }

        // With no match it returns default(Touch), whose fields are all zero.
        return new Touch();
    }
}
