/*
 * Common base that lets ConfigManager store all configs together; the asset argument is not kept.
 */
using UnityEngine;

public abstract class ConfigDataBase 
{
  protected ConfigDataBase() { }
}

public abstract class ConfigDataBase<T> : ConfigDataBase
  where T : ScriptableObject
{
  private ConfigDataBase() { }

  public ConfigDataBase( T datas ) { }
}
