/*
 * Plain property classes. BetModel and LotteryModel carry the records that MainForm shows in its
 * list and combo box, while MongoBodyModel groups a path, a data object and QueryOperationModel
 * entries. Setters marked internal can be assigned only inside this assembly.
 */
namespace WinFormsApp3
{
    public class MongoBodyModel
    {
        public string Path { get; set; }
        public object Data { get; set; }
        public QueryOperationModel[] QueryOperations { get; set; }
    }

    /// <summary>
    /// Stored as the Tag of each list row; SolutionCount fills the "Apostas" column.
    /// </summary>
    public class BetModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string SolutionFileName { get; internal set; }
        public int SolutionCount { get; internal set; }
    }
    
    public class LotteryModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Order { get; internal set; }
    }
    
    public class QueryOperationModel
    {
        public string Key { get; set; }
        public string FieldPath { get; set; }
        public string OpStr { get; set; }
        public object Value { get; set; }
        public string DirectionStr { get; set; }
        public int? Limit { get; set; }
    }
}
