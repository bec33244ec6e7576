/*
 * Starts each run with a caller-supplied code, name and settings object, fills every other field
 * with a starting value, and later has SetData swap in the lead and log lists together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Obsalin;

public class AppSession
{
	public string Code { get; set; }
	public string Name { get; set; }
	public string LastProcess { get; set; }
	public string SearchKeyword { get; set; }
	public string Category { get; set; }
	public string TargetType { get; set; }
	public int TargetLimit { get; set; }
	public bool IsDebug { get; set; }
	public bool IsLoadImage { get; set; }
	public int Page { get; set; }
	public int ScrollKe { get; set; }
	public bool IsProcessing { get; set; }
	public bool IsStopScroll { get; set; }
	public AppSettings Cfg { get; set; }
	public List<LeadTarget> Targets { get; set; }
	public List<Lead> Results { get; set; }
	public List<Log> Logs { get; set; }
	public List<string> ListIds { get; set; }
	public List<string> ListIdsStr { get; set; }
	public int JmlInsert { get; set; }
	public int JmlUpdate { get; set; }
	public int JmlIgnored { get; set; }
	public DateTime LastUpdate { get; set; }

	public AppSession(string code, string name, AppSettings cfg)
	{
		Code = code;
		Name = name;
		LastProcess = "";
		SearchKeyword = "";
		Category = "";
		TargetType = "";
		// Page and ScrollKe start at 1 and TargetLimit at 10, so a run with no further input has a
		// limit of ten.
		TargetLimit = 10;
		IsDebug = false;
		IsLoadImage = false;
		Page = 1;
		ScrollKe = 1;
		IsProcessing = false;
		IsStopScroll = false;
		Cfg = cfg;
		// The lists start empty rather than null, so callers can add to them at once.
		Targets = [];
		Results = [];
		Logs = [];
		ListIds = [];
		ListIdsStr = [];
		JmlInsert = 0;
		JmlUpdate = 0;
		JmlIgnored = 0;
		// LastUpdate is kept in UTC.
		LastUpdate = DateTime.UtcNow;
	}

	/// <summary>
	/// Only Results, Logs and LastUpdate change. The caller's lists are stored by reference, and
	/// Targets, the id lists and the counters keep their values.
	/// </summary>
	public void SetData(List<Lead> results, List<Log> logs)
	{
		Results = results;
		Logs = logs;
		LastUpdate = DateTime.UtcNow;
	}

	private string FilePath => App.PathSessions + Code + ".json";

	/// <summary>Writes the session to its tool's file under App.PathSessions.</summary>
	public Task Save()
	{
		Directory.CreateDirectory(App.PathSessions);
		File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, Formatting.Indented));
		return Task.CompletedTask;
	}

	public Task Delete()
	{
		File.Delete(FilePath);
		return Task.CompletedTask;
	}

	/// <summary>Reads the saved session, if there is one, over this one's values.</summary>
	public void Load()
	{
		if (File.Exists(FilePath))
			JsonConvert.PopulateObject(File.ReadAllText(FilePath), this, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
	}
}
