using System.Collections.Generic;using System.Data;
namespace FastReport {
public class Report : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize { public void BeginInit(){} public void EndInit(){} public string ReportResourceString{get;set;}
 public void Load(string f){} public void RegisterData(DataTable t,string n){} public void SetParameterValue(string n,object v){} public bool Show(){return true;} public void Print(){}
 public List<Base> Pages = new List<Base>(); public FastReport.Data.Dictionary Dictionary = new FastReport.Data.Dictionary(); public PrintSettings PrintSettings = new PrintSettings(); }
public class PrintSettings { public bool ShowDialog; }
public class Base { public string Name; }
public class ReportPage : Base { public List<Base> Bands = new List<Base>(); }
public class DataBand : Base { public FastReport.Data.DataSourceBase DataSource; }
}
namespace FastReport.Data {
public class DataSourceBase : FastReport.Base {}
public class TableDataSource : DataSourceBase { public string SelectCommand; }
public class DataConnectionBase : FastReport.Base { public string ConnectionString; public List<TableDataSource> Tables = new List<TableDataSource>(); }
public class Dictionary { public List<DataSourceBase> DataSources = new List<DataSourceBase>(); public List<DataConnectionBase> Connections = new List<DataConnectionBase>(); }
}
