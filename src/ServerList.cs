/*
 * Reads and writes a list of strings on an OctetsStream as a count followed by each string; a null
 * list is written as a count of zero.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;


public class ServerList : Marshal {

    public List<string> servers;

	public ServerList() {}


    public override OctetsStream marshal(OctetsStream os) {
        if (servers == null) {
            os.marshal(0);
            return os;
        }
        os.marshal(servers.Count);
        foreach (string ss in servers) {
            os.marshal(ss);
        }
        return os;
    }

    public override OctetsStream unmarshal(OctetsStream os) {
        int size = os.unmarshal_int();
        // A count below 0 or above 100 yields an empty list, and none of the strings are read.
        if (size < 0 || size > 100) {
            servers = new List<string>(0);
            return os;
        }
        servers = new List<string>(size);
        for (int i = 0; i < size; i++) {
            string ss = os.unmarshal_String();
            servers.Add(ss);
        }
        return os;
    }

}
