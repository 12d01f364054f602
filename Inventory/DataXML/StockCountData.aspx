<%@ Page Inherits="Inventory_DataXML_StockCountData" %>
