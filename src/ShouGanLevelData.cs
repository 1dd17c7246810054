/*
 * Pairs a ShouGanLevel with two unguarded sensitivity floats, one per platform suffix.
 */
using System;
using UnityEngine;

[Serializable]
public class ShouGanLevelData
{
    public ShouGanLevel MyShouganLevel;
    //游戏灵敏度
    public float ShouGanLingminduIOS;
    //游戏灵敏度
    public float ShouGanLingminduAND;
}
