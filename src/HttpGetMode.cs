/*
 * Builds a GET URL. The constructors seed url with the base address, and addParam collects
 * name/value pairs in _paramList. makeUrl runs on every read of Url or getUrl, appending the
 * pending pairs and then clearing them. _count persists across reads, so the first pair ever
 * appended gets '?' and all later ones '&'. A pair added after a read is appended to the existing
 * query.
 */
using System;

using System.Timers;


using System.Collections.Generic;



using System.Text;



using XLua;



[Hotfix]//所属名字空间的类需要加[Hotfix]

/// <summary>

///请求参数拼接

/// </summary>

public class HttpGetMode

{

    public HttpGetMode(string server, string baseUrl)

    {

        url.Length = 0;

        url.Append(server);

        url.Append(baseUrl);

    }



    public HttpGetMode(string _url)

    {

        url.Length = 0;

        url.Append(_url);

    }



    private StringBuilder url = new StringBuilder();

    private Dictionary<string, object> _paramList = new Dictionary<string, object>();

    private int _count = 0;



    public int count{

        get{ return _count; }

    }



    public string Url{

        get{

            makeUrl();

            U.Log(url.ToString());

            return url.ToString();}

    }



    public void addParam(string name, object param)

    {

        if (url != null && !String.IsNullOrEmpty(name))

        {

            // A repeated name before the next read replaces the earlier value; values are later
            // appended as their ToString text with no escaping.
            _paramList[name] = param;

        }

    }



    public string getUrl()

    {

        makeUrl();

        UnityEngine.Debug.Log(Url.ToString());

        return Url.ToString();

    }



    private void makeUrl()

    {

        foreach (KeyValuePair<string, object> pair in _paramList)

        {

            if (_count == 0)

            {

                url.Append("?");

            }

            else

            {

                url.Append("&");

            }



            url.Append(pair.Key);

            url.Append("=");

            url.Append(pair.Value);

            _count++;

        }

        _paramList.Clear();

    }

}
