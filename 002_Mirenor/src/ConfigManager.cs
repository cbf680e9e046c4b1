/*
 * Keeps one config object per type, keyed by the generic type argument, alongside a loaded flag
 * that callers set and read.
 */
using System;
using System.Collections.Generic;

public class ConfigManager : Singleton<ConfigManager>
{

  private bool _isLoaded;
  private Dictionary<Type, ConfigDataBase> _ConfigsDict = new Dictionary<Type, ConfigDataBase>();
  
  public T GetConfig<T>() where T : ConfigDataBase
  {
    ConfigDataBase config;
    // The key is typeof(T), so a config must be fetched with the same type it was added under,
    // otherwise the result is null.
    return _ConfigsDict.TryGetValue(typeof(T), out config) ? (config as T) : null;
  }

  public void AddConfig<T>(T config) where T : ConfigDataBase
  {
    Type type = typeof(T);
    // Removing first lets Add replace an existing entry, since Add alone would throw on a
    // duplicate key.
    _ConfigsDict.Remove(type);
    _ConfigsDict.Add(type, config);
  }

  public bool IsLoaded
  {
    get { return _isLoaded; }
    set { _isLoaded = value; }
  }
}
