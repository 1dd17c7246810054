/*
 * Runs LitJson round trips once at startup and logs each result: a Person and arrays of strings
 * and of Person objects are turned into JSON text, and JSON text is parsed into JsonData whose
 * fields are read by key or index.
 */
using UnityEngine;
using System;
using LitJson;

public class LitJsonTest : MonoBehaviour {
    /// <summary>
    /// arrayToJson serializes this array and then parses it back, so the parsed JsonData is an
    /// array of five entries.
    /// </summary>
    string[] numbers = {"one", "two", "three" , "four", "five" };
    public LitJsonTest() {
    }

    public void PersonToJson() {
        Person p = new Person();
        p.Name = "Bill";
        p.Age = 7;
        p.Birthday = new DateTime(2007, 7, 17);

        string jsonString = JsonMapper.ToJson(p);
        Debug.Log(jsonString);
    }

    public void JsonToPerson() {
        string str = "{'Name':'Jack','Age':10,'Birthday':'04/01/2004 00:00:00'}";
        JsonData data = JsonMapper.ToObject(str);
        // Age is read as text and converted with int.Parse, so an Age that is not an integer would
        // throw here.
        int age = int.Parse(data["Age"].ToString());
        Debug.Log(data["Name"].ToString());
        Debug.Log(age);
        Debug.Log(data["Birthday"].ToString());
    }
    public void arrayToJson() {
        string jsonString = JsonMapper.ToJson(numbers);
        Debug.Log(jsonString);
        // Parsing the text just produced gives a JsonData array whose Count and entries can be
        // checked against numbers.
        JsonData data = JsonMapper.ToObject(jsonString);
        Debug.Log(data.IsArray + " " + data.Count);
        for (int i = 0; i < data.Count; i++) {
            Debug.Log(data[i]);
        }
    }
    public void arrayPersonToJson() {
        Person p = new Person();
        p.Age = 5;
        p.Name = "Mike";
        p.Birthday = new DateTime(2009, 2, 10);
        Person p2 = new Person();
        p2.Age = 9;
        p2.Name = "Tom";
        p2.Birthday = new DateTime(2005, 8, 8);
        Person p3 = new Person();
        p3.Age = 13;
        p3.Name = "Sally";
        p3.Birthday = new DateTime(2001, 5, 24);
        Person p4 = new Person();
        p4.Age = 22;
        p4.Name = "James";
        p4.Birthday = new DateTime(1992, 8, 14);
        Person[] listPerson = { p, p2, p3, p4 };
        string jsonString = JsonMapper.ToJson(listPerson);
        Debug.Log(jsonString);
        // The four-person text is parsed back, so each element is read by property name and Count
        // should match listPerson.
        JsonData data = JsonMapper.ToObject(jsonString);
        Debug.Log(data.IsArray + " " + data.Count);
        for (int i = 0; i < data.Count; i++) {
            Debug.Log(data[i]["Name"] + " " + data[i]["Birthday"].ToString());
            int age = int.Parse(data[i]["Age"].ToString());
            Debug.Log(age);
        }
    }

    // Use this for initialization
    void Start() {
        PersonToJson();
        JsonToPerson();
        arrayToJson();
        arrayPersonToJson();
    }

    // Update is called once per frame
    void Update() {

    }
}
