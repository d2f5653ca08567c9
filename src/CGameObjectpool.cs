/*
 * Generic pool that fills a stack with count copies made by the factory from a template, hands
 * them out with pop, refills another batch when empty, and takes objects back with push.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CGameObjectpool<T> where T : class
{
    public delegate T Func(T original);

    private short count;
    private T original;
    private Func create_fn;

    private Stack<T> objects;

    public CGameObjectpool(short count, T original, Func fn)
    {
        this.count = count;
        this.create_fn = fn;
        this.original = original;
        objects = new Stack<T>(this.count);

        allocate();
    }

    void allocate()
    {
        for (int i = 0; i < count; ++i)
        {
            objects.Push(create_fn(original));
        }
    }

    public T pop()
    {
        // With count zero the refill adds nothing and Pop throws.
        if (objects.Count <= 0)
        {
            allocate();
        }

        return objects.Pop();
    }

    public void push(T obj)
    {
        // Contains scans the whole stack; a duplicate is logged and ignored.
        if(objects.Contains(obj))
        {
            Debug.LogError("already exist!");
            return;
        }

        objects.Push(obj);
    }

}
