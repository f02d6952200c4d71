/*
 * Base for versioned config objects: the constructor stores the version, toJson serializes this
 * object with LitJson, and toFile writes that JSON to a file named after the version.
 */
using UnityEngine;
using System.IO;
using LitJson;

public abstract class  GzConfigInterface 
{
    public abstract string getMessage();
    
    public string edition_var = "1.0";

    public GzConfigInterface(string _var)
    {
        edition_var = _var;
    }
     
    public string getEditionVar()
    {
       return edition_var;
    }

    public void toFile()
    {
        // Version "1.0" gives arrow_1.0.txt; the relative path resolves against the process's
        // current directory.
        string configName = "arrow_" + getEditionVar() + ".txt";
        string filePath = "Assets/gz_tools/gzconfig/gzConfigData/" + configName;
        string configStr = this.toJson();
      
        if (File.Exists(filePath))
        {
            File.Delete(filePath);
        }
        File.WriteAllText(filePath, configStr);
    }

    public  string toJson( )
    {
        return JsonMapper.ToJson(this);
    }

}
