/*
 * Tests the hot-update file list: FileCodeItem reads and writes the pipe-separated lines,
 * FileCodeSystem finds items by key or by state and suffix, and FileCodeManage splits a system
 * into groups by extension or by byte order mark. HotUpdateFile parses a server list, compares it
 * against a local FileCodeSystem, and reports what to download and its total size.
 */
using System.IO;
using System.Text;
using LuaFramework;
using Xunit;

/// <summary>
/// The hot-update file list: FileCodeItem lines of files.txt ("path|md5|size|zipSize|state|zipMd5"),
/// FileCodeSystem/FileCodeManage holding and grouping them, HotUpdateFile comparing lists.
/// </summary>
public class FileCodeTests
{
    [Fact]
    public void Parse_ReadsAFilesTxtLineAndWritesItBackTheSame()
    {
        // Six pipe-separated fields: path, md5, size, zip size, state, zip md5.
        string line = "lua/Logic/Game.lua|m1|120|80|HOT_UPDATE|z1";
        FileCodeItem item = FileCodeItem.Parse(line);

        Assert.Equal("lua/Logic/Game.lua", item.filePath);
        Assert.Equal("m1", item.md5);
        Assert.Equal("120", item.size);
        Assert.Equal("80", item.zipSize);
        Assert.True(item.isHotUpdateSta());
        Assert.Equal("z1", item.zipMd5);
        // The written line matches the parsed one exactly, so a parse and write round trip loses
        // nothing.
        Assert.Equal(line, item.GetWriteContent());
    }

    [Fact]
    public void Parse_AShortLineHasNoState()
    {
        // With only four fields, the state and zip md5 stay null rather than empty.
        FileCodeItem item = FileCodeItem.Parse("lua/a.lua|m1|120|80");

        Assert.Equal("80", item.zipSize);
        Assert.Null(item.fileSta);
        Assert.Null(item.zipMd5);
    }

    [Fact]
    public void System_FindsItemsByKeyAndByStateAndSuffix()
    {
        FileCodeSystem files = new FileCodeSystem();
        files.putData(FileCodeItem.Parse("lua/a.lua|m1|1|1|NEED_UPDATE|z"));
        files.putData(FileCodeItem.Parse("prefab/b.unity3d|m2|1|1|NEED_UPDATE|z"));
        files.putData(FileCodeItem.Parse("lua/c.lua|m3|1|1|HOT_UPDATE|z"));

        Assert.Equal("m2", files.getFileCodeItemOfKey("prefab/b.unity3d").md5);
        Assert.Null(files.getFileCodeItemOfKey("lua/x.lua"));
        // A null suffix matches every path, so both NEED_UPDATE items count; ".lua" below leaves
        // only a.lua.
        Assert.Equal(2, files.getFileCodeItemOfSta("NEED_UPDATE", null).Count);
        Assert.Equal("lua/a.lua", Assert.Single(files.getFileCodeItemOfSta("NEED_UPDATE", ".lua")).filePath);
    }

    [Fact]
    public void Manage_GroupsFilesByExtension()
    {
        FileCodeSystem files = new FileCodeSystem();
        files.addFileCodeItemOfList(new[] { "lua/a.lua", "prefab/b.unity3d", "lua/c.lua" });
        FileCodeManage groups = new FileCodeManage();
        // Groups are keyed by extension without its dot, so "lua" holds two items and "unity3d"
        // holds one.
        groups.checkFileOfExtName(files);

        Assert.Equal(2, groups.size());
        Assert.Equal(2, groups.getFileCodeSystemOfKey("lua").size());
        Assert.Equal("prefab/b.unity3d", groups.getFileCodeSystemOfKey("unity3d").getFileCodeItemOfIndex(0).filePath);
    }

    [Fact]
    public void Manage_GroupsFilesByByteOrderMark()
    {
        string dir = TestEnv.Fresh();
        string withBom = Path.Combine(dir, "a.lua"), without = Path.Combine(dir, "b.lua");
        // UTF8Encoding(true) writes a byte order mark before the text, and false writes none, so
        // the two files differ only by it.
        File.WriteAllText(withBom, "x", new UTF8Encoding(true));
        File.WriteAllText(without, "x", new UTF8Encoding(false));
        FileCodeTools tools = new FileCodeTools();
        tools.getAllFile(dir, "*.lua");
        // getAllFile fills fileSystem first; the check then puts the file with a mark under CT_UTF
        // and the other under CT_OTHER.
        tools.fileManage.chekcFileOfUTF(tools.fileSystem);

        Assert.Equal(withBom, tools.fileManage.getFileCodeSystemOfKey(FileCodeItem.CT_UTF).getFileCodeItemOfIndex(0).filePath);
        Assert.Equal(without, tools.fileManage.getFileCodeSystemOfKey(FileCodeItem.CT_OTHER).getFileCodeItemOfIndex(0).filePath);
    }

    [Fact]
    public void HotUpdateFile_MarksChangedFilesForDownloadAndSumsTheirSize()
    {
        FileCodeSystem local = new FileCodeSystem();
        local.putData(FileCodeItem.Parse("lua/same.lua|m1|10|5|HOT_UPDATE|z"));
        local.putData(FileCodeItem.Parse("lua/old.lua|m2|10|5|HOT_UPDATE|z"));
        // A leading byte order mark and a "ver=" header line come before the file lines, and the
        // server's entries leave the state field empty.
        string server = "\uFEFFver=1.0.8|shenhe:0:n\nlua/same.lua|m1|10|5||z\nlua/old.lua|m9|30|7||z\n\nprefab/ui.unity3d|m3|400|100||z\n";
        HotUpdateFile list = new HotUpdateFile().Parse(Encoding.UTF8.GetBytes(server));
        list.checkNeedDownload(local);

        Assert.Equal("1.0.8", list.getFilesVer());
        // same.lua has the same md5 on both sides, so it is marked hot-update and not downloaded.
        // old.lua (m2 against m9) and ui.unity3d, which is absent locally, make the two downloads.
        Assert.True(list.getFileCodeOfDownloadPath("lua/same.lua").isHotUpdateSta());
        Assert.Equal(2, list.getNeedDownloadFileCount());
        // The expected 130 is old.lua's size field (30) plus ui.unity3d's zip size field (100).
        Assert.Equal(30 + 100, list.getDownloadFileSize());
    }
}
