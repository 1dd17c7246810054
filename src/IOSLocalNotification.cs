/*
 * Static notification calls with no shared state: CleanAllLoaclNotification and FirstRun both go
 * through ClearNotification, and FirstRun clears before it calls InitNotification.
 */
using UnityEngine;
using System;

public static class IOSLocalNotification
{
    public static void InitNotification()
    {
    }

    public static void NotificationMessage(string id, string title, string message, DateTime newDate, bool isRepeatDay)
    {
    }

    public static void CleanAllLoaclNotification()
    {
        ClearNotification();
    }

    public static void CancelLoaclNotificationById(string id)
    {
    }

    public static void ClearNotification()
    {
    }

    public static void FirstRun()
    {
        ClearNotification();
        InitNotification();
    }
}
