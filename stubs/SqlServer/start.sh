#!/bin/bash
# Starts what stands in for SQL Server: MariaDB (when it is not running) and the TDS stand-in
# on 127.0.0.1:1433, then waits until the port answers. Installs nothing.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
# A server started without the two settings (by its package, say) is started again with them.
if mysqladmin ping --silent >/dev/null 2>&1 && [ "$(mysql -N -e 'SELECT @@lower_case_table_names' 2>/dev/null)" != "1" ]; then
  mysqladmin shutdown
  for i in $(seq 30); do mysqladmin ping --silent >/dev/null 2>&1 || break; sleep 1; done
fi
if ! mysqladmin ping --silent >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mysqld_safe --lower-case-table-names=1 --sql-mode=MSSQL > /dev/null 2>&1 &)
  for i in $(seq 60); do mysqladmin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
  [ -f "$here/bin/SqlServerStandIn.dll" ] || dotnet build "$here/SqlServerStandIn.csproj" -o "$here/bin" -v q -nologo > /dev/null
  (setsid dotnet "$here/bin/SqlServerStandIn.dll" >> "$here/bin/standin.log" 2>&1 &)
  for i in $(seq 60); do (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 1; done
fi
(exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null
