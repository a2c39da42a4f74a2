/*
 * Finds live scene objects whose class implements a given interface. GetAllTypesWithT scans every
 * loaded assembly by reflection for classes that list T among their interfaces. Both public
 * finders then ask Unity for the objects of each such class and gather them into one list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using XLua;

public class C_FindObjectsEX : SingleFramework<C_FindObjectsEX>
{
    public List<MonoBehaviour> FindMonoBehavioursWithT<T>()
    {
        List<Type> lstClass = GetAllTypesWithT<T>();

        List<MonoBehaviour> lstResult = new List<MonoBehaviour>();

        for (int i = 0; i < lstClass.Count; i++)
        {
            var objs = FindObjectsOfType(lstClass[i]);

            for (int j = 0; j < objs.Length; j++)
            {
                // The as cast gives null for any found object that is not a MonoBehaviour.
                lstResult.Add(objs[j] as MonoBehaviour);
            }
        }


        return lstResult;
    }
    public List<UnityEngine.Object> FindObjectsWithT<T>()
    {
        List<Type> lstClass = GetAllTypesWithT<T>();

        List<UnityEngine.Object> lstResult = new List<UnityEngine.Object>();

        for (int i = 0; i < lstClass.Count; i++)
        {
            var objs = FindObjectsOfType(lstClass[i]);
            lstResult.AddRange(objs.ToList());
        }
        return lstResult;
    }
    private List<Type> GetAllTypesWithT<T>()
    {
        // GetInterfaces includes inherited interfaces, and T can only match when it is an
        // interface type.
        Type[] types = AppDomain.CurrentDomain.GetAssemblies()
            .SelectMany(a => a.GetTypes().Where(t => t.GetInterfaces().Contains(typeof(T))))
            .ToArray();
        List<Type> classTypes = new List<Type>();
        for (int i = 0; i < types.Length; i++)
        {
            if (types[i].IsClass)
                classTypes.Add(types[i]);
        }
        return classTypes;
    }
}
