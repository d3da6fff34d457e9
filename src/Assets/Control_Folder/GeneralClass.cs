/*
 * Shared helpers for colour parsing, list and object copies, NGUI button wiring, and save files.
 * Data_Save and Data_Load use DataContractSerializer under Application.persistentDataPath, so T
 * must be a type that serializer accepts, and the same T must be used for writing and reading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using UnityEngine;

//공용 도우미 함수.
public static class GeneralClass
{
    //"RRGGBBAA" 를 색으로.
    public static Color HexToColor(string hex)
    {
        // Each channel is two hex digits: "FF800080" gives 1, 0.502, 0, 0.502, and a six-digit
        // string gets an alpha of 1.
        float Part(int i) => Convert.ToByte(hex.Substring(i * 2, 2), 16) / 255f;
        return new Color(Part(0), Part(1), Part(2), hex.Length >= 8 ? Part(3) : 1f);
    }

    public static List<T> CopyList<T>(List<T> list)
    {
        return new List<T>(list);
    }

    //저장된 값의 복사본.
    public static T CopyData_Class<T>(T target, T source)
    {
        // Writes source to memory and reads it back, so the result is a deep copy that shares no
        // objects with source.
        var serializer = new DataContractSerializer(typeof(T));
        using (var stream = new MemoryStream())
        {
            serializer.WriteObject(stream, source);
            stream.Position = 0;
            return (T)serializer.ReadObject(stream);
        }
    }

    //버튼 이벤트의 인자.
    public class param
    {
        public object value;
        public Type type;
        public param(object value, Type type)
        {
            this.value = value;
            this.type = type;
        }
    }

    //버튼의 onClick 을 인자 하나로 method 를 부르게 한다.
    public static void AddOnClickEvent(MonoBehaviour target, UIButton button, string method, object value, Type type)
    {
        AddParamsOnClickEvent(target, button, method, new param[] { new param(value, type) });
    }

    //버튼의 onClick 을 인자들로 method 를 부르게 한다.
    public static void AddParamsOnClickEvent(MonoBehaviour target, UIButton button, string method, param[] parameters)
    {
        EventDelegate onClick = new EventDelegate(target, method);
        for (int i = 0; i < parameters.Length; i++)
        {
            // Each value is converted to its given type before it is stored. Passing more values
            // than the method has parameters indexes past the delegate's parameter array.
            onClick.parameters[i].value = Convert.ChangeType(parameters[i].value, parameters[i].type);
        }
        // Clearing first means the button calls only this method afterwards.
        button.onClick.Clear();
        EventDelegate.Add(button.onClick, onClick);
    }

    public static bool Data_Save<T>(string fileName, T data)
    {
        using (var stream = File.Create(AndroidPath(fileName)))
        {
            new DataContractSerializer(typeof(T)).WriteObject(stream, data);
        }
        return true;
    }

    //저장 파일이 없으면 null.
    public static T Data_Load<T>(string fileName) where T : class
    {
        // When no save exists yet, the method returns null without opening anything.
        if (!File.Exists(AndroidPath(fileName)))
            return null;
        using (var stream = File.OpenRead(AndroidPath(fileName)))
        {
            return (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
        }
    }

    public static string AndroidPath(string fileName)
    {
        return Path.Combine(Application.persistentDataPath, fileName);
    }
}
