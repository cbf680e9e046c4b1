/*
 * Session log record built on SlsDataBase that adds open_time, exit_time and total_time. The
 * constructor stamps date and timezone. TriggeOpen records the open moment in Unix seconds.
 * TriggeExit records the exit moment, derives the session length and refreshes date and timezone
 * to the exit moment. The timezone is read from the PTDataCollection plugin.
 */
using System;
using LitJson;
using RalviTor.DataCollection;

/**
 * 日志服务数据
 * 该日志为三字段的扩展类，根据各自的业务逻辑添加了自己的日志字段
 * 新添加的字段为：open_time, exit_time, total_time。
 * open_time、exit_time以及total_time字段定义为int型，对应于每次打开、退出的时间戳以及耗时。
 * date以及timezone字段定义为char型，其中date对应于登陆那个时刻的日期，在web中进行统计是，统一按照date字段进行统计，date是基于timezone的，timezone对应于登录时刻的时区
 */

public class CustomSlsdata : SlsDataBase
{
    public static String APP_ID = "app_id";
		
    public static String IDENTITY_ID = "identity_id";
    
    public static String Date = "date";

    public static String TIMEZONE = "timezone";

    public static String EXIT_TIME = "exit_time";

    public static String TOTAL_TIME = "total_time";
	
	//额外添加进
    public int open_time;

    public int exit_time;

    public int total_time;

		public CustomSlsdata(String appid, String identityid)
				{
						app_id = appid;
						identity_id = identityid;
						InitSlsData();	
				}
		
    /**
     * 构造字段exit_time，total_time，date和timezone的默认值
     */
    public void InitSlsData()
    {
        // date and timezone are inherited fields, not declared in this class.
        date = CurrentDate;
        exit_time = 0;
        total_time = 0;
        timezone = TimeZoneNum;
    }

    public void TriggeOpen()
    {
        open_time = CurrentTimeSec;
    }

    public void TriggeExit()
    {
        exit_time = CurrentTimeSec;
        // If the exit second is not after the open second, total_time is 0 rather than negative;
        // for example, open 1000 and exit 1090 give 90.
        if (exit_time > open_time)
        {
            total_time = exit_time - open_time;
        }
        else
        {
            total_time = 0;
        }

        timezone = TimeZoneNum;
        date = CurrentDate;
    }

    /**
     * 以字符串格式（yyyyMMddHHmmss）返回当前的日期
     */
    public String CurrentDate
    {
        get
        {
            DateTime currentTime = System.DateTime.Now;
            // Uses local time and gives 14 digits: year, month, day, hour, minute and second.
            return string.Format("{0:yyyyMMddHHmmss}", currentTime);
        }
    }

    /**
     * 返回当前的UTC时间戳（秒）
     */
    public int CurrentTimeSec
    {
        get{
            // Convert.ToInt32 rounds the fractional seconds to the nearest whole second instead of
            // truncating them.
            return System.Convert.ToInt32((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }
    }

    /**
     * 获取当前时区
     */
    public String TimeZone
    {
        get {
            // An offset of 8 gives "UTC+8", -5 gives "UTC-5" (the sign comes from ToString), and 0
            // gives "UTC0".
            return (TimeZoneNum > 0 ? "UTC+" : "UTC") + TimeZoneNum.ToString();
        }
    }

    /**
     * 获取当前时区
     *
     * @return 返回当前时区
     */
    public int TimeZoneNum
    {
        get {
            // Calls the plugin on every read, so each stamp uses its current value.
            return PTSingletonComponent<PTDataCollection>.Instance.GetTimeZone();
        }
    }
}
